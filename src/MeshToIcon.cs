using UnityEngine;

public class MeshToIcon : MonoBehaviour
{


    
    /// <summary>
    /// This field is declared but never assigned in this class.
    /// </summary>
    CameraScriptWithInspector Camera;

    void Start()
    {	
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
