/*
 * Shows a five-page instruction slideshow on the loading screen while another level streams in.
 * Arrow buttons page through it, a progress bar runs along the bottom, and a PLAY button loads the
 * game scene once streaming of level index 2 completes. Start sizes the buttons from the screen
 * and slows time to 0.3. Update refreshes the page area and the ready flag that OnGUI reads.
 */
using UnityEngine;

public class LoadScript : MonoBehaviour
{

    public bool ClickToPlay;

    public float LoadTime = 100;
    public float DisplayTimer = 500;
    public int Instruction = 1;
    public Rect StartGameButtonRect;
    public Rect NextScreenButtonRect;
    public Rect PrevScreenButtonRect;
    public Texture BackGround1;
    public Texture BackGround2;
    public Texture BackGround3;
    public Texture BackGround4;
    public Texture BackGround5;
    public Texture startSystem;
    public Texture nextButtonLogo;
    public Texture prevbuttonLogo;
    Rect ScreenRect;

    public GUISkin loadPlaySkin;
    public GUISkin nextButtonSkin;
    public GUISkin prevButtonSkin;
    // Use this for initialization
    void Start()
    {
        // Rects use screen fractions with some integer division: at 1920x1080 the play button sits
        // at (768, 864), sized 384 by 77. The next arrow is at (1440, 540), sized 120 by 108, with
        // the back arrow mirrored at x 360.
        StartGameButtonRect = new Rect(Screen.width / 2 - Screen.width / 10f, Screen.height - Screen.height / 5f, Screen.width / 5, Screen.height / 14);
		NextArrow =  new Rect(Screen.width - Screen.width / 4f, Screen.height / 2f, Screen.width / 16, Screen.height / 10);
		BackArrow =  new	 Rect( (Screen.width / 4f ) - (Screen.width / 16), Screen.height / 2f, Screen.width / 16, Screen.height / 10);
        DisplayTimer = 500;
        LoadTime = 100;
        ClickToPlay = false;
        // With timeScale 0.3 the scaled timers run slower: LoadTime's 100 at 100 per second lasts
        // about 3.3 s of real time, and DisplayTimer's 500 at 50 per second about 33 s.
        Time.timeScale = 0.3f;

        Screen.showCursor = true;
    }
    public Rect NextArrow;
    public Rect BackArrow;
    public Texture LeftArrow;
    public Texture RightArrow;
    // Update is called once per frame
    void Update()
    {
        // Recomputed every frame so the page keeps a 10% margin on each side after a resolution
        // change.
        ScreenRect = new Rect(0 + Screen.width * 0.1f, 0, Screen.width * 0.8f, Screen.height);
        LoadTime -= 100 * Time.deltaTime;

        // Only ever set to true, so the PLAY button stays once loading completes.
        if (Application.GetStreamProgressForLevel(2) == 1.0f)
        {
            ClickToPlay = true;
        }
        DisplayTimer -= 50 * Time.deltaTime;







    }
    void OnGUI()
    {
        GUI.skin = nextButtonSkin;
        // Page 1 has no back button and page 5 no next button, which keeps Instruction within
        // 1..5; any other value draws no page.
        switch (Instruction)
        {
            case 1:
                GUI.DrawTexture(ScreenRect, BackGround1);

                
                if (GUI.Button(NextArrow, RightArrow))
                {
                    Instruction += 1;
                }

                break;

            case 2:
                GUI.DrawTexture(ScreenRect, BackGround2);


                if (GUI.Button(NextArrow, RightArrow))
                {
                    Instruction += 1;
                }
                if (GUI.Button(BackArrow, LeftArrow))
                {
                    Instruction -= 1;
                }
                break;

            case 3:
                GUI.DrawTexture(ScreenRect, BackGround3);


                if (GUI.Button(NextArrow, RightArrow))
                {
                    Instruction += 1;
                }
                if (GUI.Button(BackArrow, LeftArrow))
                {
                    Instruction -= 1;
                }
                break;
            case 4:
                GUI.DrawTexture(ScreenRect, BackGround4);


                if (GUI.Button(NextArrow, RightArrow))
                {
                    Instruction += 1;
                }
                if (GUI.Button(BackArrow, LeftArrow))
                {
                    Instruction -= 1;
                }
                break;
			case 5:
                GUI.DrawTexture(ScreenRect, BackGround5);
				
					

                if (GUI.Button(BackArrow, LeftArrow))
                {
                    Instruction -= 1;
                }
                break;


        }

		

        GUI.skin = loadPlaySkin;
        if (ClickToPlay == true)
        {
            if (GUI.Button(StartGameButtonRect, "PLAY"))
            {
                Application.LoadLevel("Lumos");

            }

        }
        GUI.skin = loadPlaySkin;
        // The bar's width is the stream progress fraction times screen width, labelled as a
        // percentage: 0.5 gives half width and 50%.
        GUI.Box(new Rect(0, Screen.height - Screen.height / 20f, Screen.width * Application.GetStreamProgressForLevel(2), Screen.height / 20), ((Application.GetStreamProgressForLevel(2) * 100).ToString() + "%"));
    }
}
