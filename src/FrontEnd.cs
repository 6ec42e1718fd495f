/*
 * Runs the title menu: for its first second it fades out a splash texture, then it draws the
 * background, a version label and the START GAME, QUIT and CREDITS buttons. Update rebuilds the
 * button rects from the current screen size every frame and turns Slate off after one second of
 * level time, which OnGUI uses to choose between splash and menu. The credits panel rects are
 * computed inside OnGUI only while CreditsButtonb is set, and the CREDITS button toggles that
 * flag.
 */
using UnityEngine;

public class FrontEnd : MonoBehaviour {

	private Rect    ScreenRect;
	private Rect 	StartFull;
	private Rect 	StartWindow;
	private Rect	StartGameRect;
	private Rect 	CreditsButtonRect;
	private Rect	CreditsRect;
	public bool		CreditsButtonb;
	private Rect 	CreditsLabel, JalranoButton, WelvavelButton, TelnovanButton, ObdenixButton;
	private Rect 	JalranoEmailLabel, WelvavelEmailLabel, TelnovanEmailLabel, ObdenixEmailLabel;
	private Rect	JalranoLabel, WelvavelLabel, TelnovanLabel, ObdenixLabel;
	private Rect 	SpecialThanksLabel;
	
	public GUISkin 	homeMenuSkin;
	public GUISkin  resumeMenuSkin;
	public GUISkin 	CreditsSkin;
	
	public Texture 	BackGround;
	public Texture 	VFSSLATE;
	
	bool 			FirstUpdate = true;
	
	public string 	BuildVersion = "0.71 - Alpha";
	
	public bool 	Slate = true;

	// Use this for initialization
	void Start () {
	


	
	}
	
	// Update is called once per frame
	void Update () {
	
	// Leaves a 10% margin on each side: on a 1000 px screen the area is 800 px wide, starting at x
	// = 100.
	ScreenRect 		= 	new Rect(0 + Screen.width*0.1f, 0, Screen.width* 0.8f, Screen.height);
	// The button x is measured from the screen's left edge: at 800 px content width it is 800/2.2
	// - 800/11 ≈ 290.9 px. From top to bottom the buttons sit at 60%, about 67% and about 74% of
	// the height: StartFull, CreditsButtonRect, then this rect, which holds QUIT.
	StartGameRect	=	new Rect(ScreenRect.width/2.2f - ScreenRect.width/11, ScreenRect.height - ScreenRect.height/3.8f, (ScreenRect.width/7)*3.5f, ScreenRect.height/20);
	StartFull 		= 	new Rect(ScreenRect.width/2.2f - ScreenRect.width/11, ScreenRect.height - ScreenRect.height/2.5f, (ScreenRect.width/7)*3.5f, ScreenRect.height/20);
	
	
	StartWindow =	 	new Rect(ScreenRect.width/2 - ScreenRect.width/11, StartFull.top + Screen.height/10, (ScreenRect.width/8)*3.5f, ScreenRect.height/20);	
	
	CreditsButtonRect = new Rect(ScreenRect.width/2.2f - ScreenRect.width/11, ScreenRect.height - ScreenRect.height/3, (ScreenRect.width/7)*3.5f, ScreenRect.height/20);
	
	FirstUpdate = false;
	
	if(Time.timeSinceLevelLoad > 1.0f)
	Slate = false;
	}
	
	void OnGUI()
	{
		
	if(Slate == true)
	{
		// Alpha is 1 minus elapsed seconds, so the splash is half transparent at 0.5 s.
		GUI.color = new Color(1,1,1,1-Time.timeSinceLevelLoad); 
		GUI.DrawTexture(ScreenRect, VFSSLATE);
	}
	else
	{	
	GUI.DrawTexture(ScreenRect, BackGround);	
	
	GUI.skin = homeMenuSkin;
			
	GUI.Label(new Rect(ScreenRect.width/2 - ScreenRect.width/30, StartWindow.top + Screen.height/10, ScreenRect.width, ScreenRect.height/20),"Check out Aurora at : http://www.game-site.example");
	
	GUI.Label(new Rect(0 + Screen.width/20, 0 + Screen.height/20, Screen.width/3, Screen.height/20), "Aurora Version : " + BuildVersion);
	
	if(GUI.Button(StartFull,"START GAME")) 
	{
	// Switches to the last entry of Screen.resolutions in full screen before loading the "Loader"
	// scene.
	Screen.SetResolution(Screen.resolutions[Screen.resolutions.Length-1].width, Screen.resolutions[Screen.resolutions.Length-1].height, true);
	Application.LoadLevel("Loader");
	}
	if(GUI.Button(StartGameRect,"QUIT")) Application.Quit();
	
	GUI.skin = homeMenuSkin;
	if(GUI.Button(CreditsButtonRect,"CREDITS"))
	{
	// Each click flips the panel on or off.
	if(CreditsButtonb == true) CreditsButtonb = false;
	else CreditsButtonb = true;	
	}


	if(CreditsButtonb == true)
	{
		
	// The panel spans five sixths of the screen width and half its height, starting near the top.
	CreditsRect = 			new Rect(Screen.width/2 - Screen.width/2.2f, Screen.height - Screen.height/1.05f, Screen.width/1.2f, Screen.height/2	 );
	
	// The four credit lines are spaced Screen.height/9.5 apart, running from about 10.5% of the
	// height down to about 42%.
	JalranoButton = 			new Rect(Screen.width/2 - Screen.width/2.6f, Screen.height - (Screen.height/9.5f)*8.5f, Screen.width/1.2f, Screen.height/5	 );
	WelvavelButton = 			new Rect(Screen.width/2 - Screen.width/2.6f, Screen.height - (Screen.height/9.5f)*7.5f, Screen.width/1.2f, Screen.height/5	 );
	TelnovanButton = 		new Rect(Screen.width/2 - Screen.width/2.6f, Screen.height - (Screen.height/9.5f)*6.5f, Screen.width/1.2f, Screen.height/5	 );
	ObdenixButton = 			new Rect(Screen.width/2 - Screen.width/2.6f, Screen.height - (Screen.height/9.5f)*5.5f, Screen.width/1.2f, Screen.height/5	 );
	SpecialThanksLabel = 	new Rect(Screen.width/2 - Screen.width/2.6f, Screen.height - Screen.height/1.99f, Screen.width/1.2f, Screen.height/20	 );
	
	
	JalranoEmailLabel		= new Rect(Screen.width - Screen.width/1.8f, Screen.height - (Screen.height/9.2f)*8, Screen.width/4.2f, Screen.height/5	 );
	WelvavelEmailLabel		= new Rect(Screen.width - Screen.width/1.765f, Screen.height - (Screen.height/9.15f)*7, Screen.width/4.2f, Screen.height/5	 );
	TelnovanEmailLabel		= new Rect(Screen.width - Screen.width/1.785f, Screen.height - (Screen.height/9.1f)*6, Screen.width/4.2f, Screen.height/5	 );
	ObdenixEmailLabel		= new Rect(Screen.width - Screen.width/1.795f, Screen.height - (Screen.height/9.0f)*5, Screen.width/4.4f, Screen.height/5	 );
	
	JalranoLabel				= new Rect(Screen.width - Screen.width/1.5f, Screen.height - Screen.height/1.7f, Screen.width/4.2f, Screen.height/5	 );
	WelvavelLabel				= new Rect(Screen.width - Screen.width/1.78f, Screen.height - Screen.height/1.7f, Screen.width/4.2f, Screen.height/5	 );
	TelnovanLabel			= new Rect(Screen.width - Screen.width/2.05f, Screen.height - Screen.height/1.7f, Screen.width/4.2f, Screen.height/5	 );
	ObdenixLabel				= new Rect(Screen.width - Screen.width/2.6f, Screen.height - Screen.height/1.7f, Screen.width/4.4f, Screen.height/5	 );
	
	GUI.skin = CreditsSkin;
	
	// The box is drawn with CreditsSkin, and the skin then changes so the lines below use
	// resumeMenuSkin.
	GUI.Box(CreditsRect, "CREDITS");
	GUI.skin = resumeMenuSkin;
	
	GUI.Label(JalranoButton,"Sam Lowell - Project Manager / Art - sam.lowell@mail.example");
	GUI.Label(WelvavelButton,"Robin Ashby - Art / Audio - robin.ashby@mail.example");
	GUI.Label(TelnovanButton,"Kim Tanaka - Programming - kim.tanaka@mail.example");
	GUI.Label(ObdenixButton,"Lee Ortega - Programming - lee.ortega@mail.example");
	
	GUI.Label(SpecialThanksLabel, "Special thanks to Pat Greer, Jo Halvard, and all of our mentors.");
	
	}
	}
	}
}
