using UnityEngine;

/// <summary>
/// On-screen text that fades in over LifeSpan, then fades out the same way and destroys itself.
/// </summary>
public class BigTextDisplay : MonoBehaviour 
{

	public Rect MyPosition;
	public Rect MyPositionDropShadow;
	public float LifeSpan = 1;
	public string MyText = "";
	private float tick = 0;
	private float lastRealTime;
	private bool Growing = true;
	public GUISkin GS;
	public bool TS = false;
	
	// Use this for initialization
	void Start () {
	lastRealTime = Time.realtimeSinceStartup;
	
	
	}

	public void Initialize(Rect Position, float Time, string Text, bool ScaleForDeltaTime)
	{
		MyText = Text;
		// Tick rises to LifeSpan and back, so Time/5 makes the full show last about 2/5 of Time
		// when tick is time-based.
		LifeSpan = Time/5;
		MyPosition = Position;
		MyPositionDropShadow = new Rect(MyPosition.left-5, MyPosition.top + 5, MyPosition.width, MyPosition.height);
		TS = ScaleForDeltaTime;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	if(TS == true)
	{
		// The real time since the last frame, so the fade runs in real seconds, paused or not.
		float realDelta = Time.realtimeSinceStartup - lastRealTime;
		lastRealTime = Time.realtimeSinceStartup;
		if(Growing)tick+= realDelta;
		else tick-= realDelta;
		
	
		if(tick > LifeSpan) Growing = false;
	
		if(tick < 0) Destroy(gameObject);
	}
	else
	{
	// This branch steps 0.1 per frame, so its duration depends on frame rate.
	if(Growing)tick+=0.1f;
		else tick-=0.1f;
		
	
		if(tick > LifeSpan) Growing = false;
	
		if(tick < 0) Destroy(gameObject);	
		
	}
	}
	
	void OnGUI()
	{
		GUI.skin = GS;
		// Tick is used directly as alpha; above 1 it clamps to fully opaque.
		GUI.color = new Color(0,0,0,tick);
		GUI.Label(MyPositionDropShadow, MyText);
		GUI.color = new Color(1,1,1,tick);
		GUI.Label(MyPosition, MyText);
	}
}
