/*
 * Shows a clickable icon and a name label for one Body, drawn only while its Sun is the selected
 * sun of that Sun's GameControl; clicking asks the player camera to inspect the body. Update
 * supplies a red planet icon when none was given, takes the body's parentSun if no sun was set,
 * and asks the sun to drop this icon once the body is gone.
 */
using UnityEngine;

public class GUIPlanet : MonoBehaviour {
	
	public Body	 	BodyToRepresent;
	public Rect		DrawRect;
	public Texture	Icon;
	public Texture  HintIcon;
	public HintScript Hint;
	private Rect	HintRect = new Rect(0,0,64,64);
	public Sun		MySun;
	private CameraScriptWithInspector Cam;
	public Rect		NameRect;

	// Use this for initialization
	void Start () {
	Cam = GameObject.Find("Main Camera").GetComponent("CameraScriptWithInspector") as CameraScriptWithInspector;	
	}
	
	public void Initialize(Body BODY, Rect DRAWRECT, Texture TEX, Sun SUN)
	{
		BodyToRepresent = BODY;
		DrawRect = DRAWRECT;
		Icon = TEX;
		MySun = SUN;
	}
	
	// Update is called once per frame
	void Update () {
	
	if(Icon == null)
	{
	MaterialWarehouse warehouse = GameObject.Find("MaterialWarehouse_Prefab").GetComponent("MaterialWarehouse") as MaterialWarehouse;
	Icon = warehouse.PlanetIconRed;
	}
	
	
	if(Hint!=null)
	{
	// Pins the hint to the icon's lower right: a 50 px icon at (100,100) puts it at (140,140).
	HintRect.x = DrawRect.x + DrawRect.width*0.8f;	
	HintRect.y = DrawRect.y + DrawRect.height*0.8f;		
	}
	
	if(MySun == null)
	{
	MySun = BodyToRepresent.parentSun;
	}
	
	if(BodyToRepresent == null)
	{
		MySun.RemoveIcon(this);
		if(MySun==null)
		Destroy(this);
	}
	}
	
	void OnGUI () {
		
	if (MySun == MySun.GameControl.SelectedSunComponent)
	{
		if (GUI.Button(DrawRect, Icon, Cam.GS))
		MySun.PlayerControl.CameraObjectCameraScript.InspectTarget(BodyToRepresent);
		
	if( Hint != null)
	GUI.DrawTexture(HintRect, HintIcon);

	GUI.Label(DrawRect, BodyToRepresent.UserName, Cam.GS);	
	}

}
}
