/*
 * Spins a particle ring around its Sun and moves a threshold marker outward or inward in fixed
 * steps as influence is added or removed. Distance tracks the marker's distance from the sun each
 * frame. Start gives the ring's particle color keys random colors.
 */
using UnityEngine;

public class RingScript : MonoBehaviour {

	public Sun MySun;
    private Vector3 Direction;

    public AudioSource AS;
    public AudioClip TickClip;
    public float MoveTotal;
    public GameObject DarkPlane;
    public GameObject Thresholder;
    public float Distance = 5f;
    public float Minimum = 2000f;

	// Use this for initialization
    void Start () {
    AS = GameObject.Find ("SFX").GetComponent ("AudioSource") as AudioSource;
    ParticleAnimator PA = this.gameObject.GetComponent("ParticleAnimator") as ParticleAnimator;

        Color[] ParticleColors = PA.colorAnimation;

        for(int i = 0; i < ParticleColors.Length; i++)
        {
            // The first and last color keys are almost transparent and the rest have alpha 0.06;
            // each channel is 1 to 254 out of 255.
            if(i == 0 || i == 4)
            {
                ParticleColors[i] = new Color(UnityEngine.Random.Range(1,255)/255f, UnityEngine.Random.Range(1,255)/255f, UnityEngine.Random.Range(1,255)/255f, 0.001f);
            }
            else
            {
                ParticleColors[i] = new Color(UnityEngine.Random.Range(1,255)/255f, UnityEngine.Random.Range(1,255)/255f, UnityEngine.Random.Range(1,255)/255f, 0.06f);
            }
        }

        PA.colorAnimation = ParticleColors;
    }
	
	// Update is called once per frame
	void Update () {
    this.transform.RotateAround(MySun.transform.position, Vector3.up, 200f * Time.deltaTime);
        if(MoveTotal != 0f)
        {
            Move();
        }
        Distance = Vector3.Distance(Thresholder.transform.position, MySun.transform.position);
	}

    public void MoveOut(float Amount)
    {
        // Amounts are doubled and then consumed by Move in steps of 20.
        MoveTotal += Amount * 2f;
        MySun.HUDScript.BigMessage("Area of Influence Increased!", 1, true, 10f);
    }

    public void MoveIn(float Amount)
    {
        MoveTotal -= Amount*2f;
    }

    void Move()
    {
        Direction = Thresholder.transform.position - MySun.transform.position;
        Direction.Normalize();
        // Each call moves the marker at most one 36-unit step and changes DarkPlane's scale by
        // 0.1. Example: MoveOut(25) gives 50, which takes two steps over two frames and leaves 10,
        // below the 20 threshold.
        if(MoveTotal > 20f)
        {
            Thresholder.transform.position += Direction * 36f;
            MoveTotal -= 20f;

            
            DarkPlane.transform.localScale += Vector3.one / 10f;
        }
        if(MoveTotal < -20f)
        {
            Thresholder.transform.position -= Direction * 36f;
            MoveTotal += 20f;
            DarkPlane.transform.localScale -= Vector3.one / 10f;
        }
    }
}
