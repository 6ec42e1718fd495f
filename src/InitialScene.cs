using UnityEngine;

public class InitialScene : MonoBehaviour
{


	// Use this for initialization
	void Start ()
	{
	
	}
	
	int tick;
	// Update is called once per frame
	void Update ()
	{
        tick ++ ;

        // Ten frames are waited before Main is loaded, whatever the frame rate.
        if (tick > 10)
        {
            Application.LoadLevel("Main");
        }
	
	}
}
