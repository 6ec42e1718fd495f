/*
 * Registers a booster with the scene's Sun at start and places it along the direction from its
 * spawn point toward the sun's Ring child. It then orbits the sun's position about the world up
 * axis until LifeTime runs out or Alive is cleared, when it leaves the sun's booster list and
 * destroys itself.
 */
using UnityEngine;

public class BoosterCloud : MonoBehaviour {
	public Sun SunComponent;
	public Vector3 Direction;
	public GameObject DeathDet;
	Detonator DeathDetDet;
	public bool Alive=true;
	public float LifeTime=50;
	public ParticleAnimator PA;

	style BoosterStyle;

	void Start () 
		{
		
		PA = gameObject.GetComponent("ParticleAnimator") as ParticleAnimator;
		//random booster type		
	BoosterStyle = (style)Random.Range(1,6);
		switch (BoosterStyle)
		{
			case style.circle:
				break;
			case style.helix:
				break;
			case style.line:
				break;
			case style.quarter:
                break;
			default:
				break;
			
		}

		SunComponent = GameObject.Find("Sun").GetComponent("Sun") as Sun;
		SunComponent.AddToBoosterList(this);
		Direction = SunComponent.gameObject.transform.FindChild("Ring").transform.position-transform.position;
		Direction.Normalize();
		// The unit direction is scaled from the world origin, not from the spawn point, so the
		// distance is drawn between SolarPopulation+2000 and twice SolarPopulation.
		transform.position =Direction*Random.Range(SunComponent.SolarPopulation+2000,SunComponent.SolarPopulation*2);
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.RotateAround(SunComponent.gameObject.transform.position,Vector3.up,30*Time.deltaTime);

		//lifetime booster logic
		LifeTime-=Time.deltaTime;
		if(LifeTime<0)
			{Alive=false;}
		if(Alive==false)
			{
			// Removal from the list comes before Destroy so the sun's list never keeps this
			// booster after it is gone.
			SunComponent.BoosterList.Remove(this);
			Destroy(gameObject);
			}
		}
}
