/*
 * Keeps a hint's rect, text and icon with references to the control and camera scripts.
 */
using UnityEngine;
public class HintScript : MonoBehaviour {

   public Sun SelectedSun;
    public Control ControlScript;
    public CameraScriptWithInspector CameraObjectCameraScript;

  public  Rect GUIHintRect;

    public string HintText;

    public Texture Icon;


	// Use this for initialization
	void Start () {

        ControlScript = GameObject.Find("Control").GetComponent("Control") as Control;
        SelectedSun = ControlScript.SelectedSunComponent;

        CameraObjectCameraScript = GameObject.Find("Main Camera").GetComponent("CameraScriptWithInspector") as CameraScriptWithInspector;

	}
	
	// Update is called once per frame
	void Update () {

        // Refreshed from the control each frame, so the selected sun follows selection changes.
        SelectedSun = ControlScript.SelectedSunComponent;

	
	}
}
