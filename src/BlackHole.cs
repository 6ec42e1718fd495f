using UnityEngine;

public class BlackHole : MonoBehaviour
{
	public Sun SunC;
	public ParticleEmitter PE;
	public ParticleRenderer PR;
	public Camera MainCam;
	
	void Start()
	{
		//finding sun objects and scripts
		SunC = GameObject.Find("Sun").GetComponent("Sun") as Sun;

		// Fails if the Sun has no Smoke Trail child.
		PE = (SunC.transform.FindChild("Smoke Trail").GetComponent("ParticleEmitter")) as ParticleEmitter;
		PR = (SunC.transform.FindChild("Smoke Trail").GetComponent("ParticleRenderer")) as ParticleRenderer;
		MainCam = GameObject.Find("Main Camera").GetComponent("Camera") as Camera;
		//disable sun particles
		PE.enabled = false;
		PR.enabled = false;
	}
	
	/// <summary>
	/// Per second, via deltaTime, the view widens 5 degrees and mass gains 5,000,000, and neither
	/// ever stops.
	/// </summary>
	void Update()
	{
	{
	//fov is Field of View
	MainCam.fov += 5.0f * Time.deltaTime;
	//sun mass increase
	SunC.Mass += 5000000f * Time.deltaTime;
	}
	
	
	}
}
