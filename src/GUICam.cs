using UnityEngine;

/// <summary>
/// Renders this camera into a cubemap each frame.
/// </summary>
public class GUICam : MonoBehaviour {
	public RenderTexture RendTexture;
	public Cubemap CubeToRenderTo;
	
	// Use this for initialization
	void Start () 
	{
		// The render texture is created but not passed to the cubemap render.
		RendTexture = new RenderTexture(128,128,16);
		RendTexture.isPowerOfTwo = true;
		RendTexture.isCubemap = true;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	camera.RenderToCubemap(CubeToRenderTo);
	}
}
