/*
 * Renders the scene through hidden helper cameras and builds the final image in the main camera's
 * image pass. Start creates a pre camera that draws everything except the SpecialEffect and UI
 * layers into preTexture, a mid camera that draws only the Terrain layer into midTexture, and a
 * special camera configured anew every frame. Each OnRenderImage renders the mid and pre cameras,
 * copies preTexture through a blend material into a temporary texture, and draws the cullMask
 * layers over it with the special camera before blitting the result to the output. OnDestroy
 * destroys the pre and special cameras and both materials and releases both textures.
 */
using UnityEngine;

public class OffscreenSP : MonoBehaviour {
	
	public LayerMask cullMask; //빌보드를 보여줄 layer
	public Shader blendShader;
	
	public Camera preCamera;
	public RenderTexture preTexture;
	
	public Camera midCamera;
	public RenderTexture midTexture;
	
	/// <summary>
	/// Created in Start only when blendShader is set; SetLuminance needs it to be non-null.
	/// </summary>
	private Material blendMat;
	private RenderTexture particleRT;
	
    private Camera spCamera;

	public Shader blendShaderWhite;
	private Material blendMatWhite;

    public bool whiteBackGround = false;
    public bool blackBackGround = true;

    /// <summary>
    /// Divides the screen size for particleRT: at 1 it matches the screen, and at 2 a 1920 by 1080
    /// screen would give 960 by 540.
    /// </summary>
    private int downSampleFactor = 1;
	// Use this for initialization
	void Awake () {
	}
	
	void Start () {
		if (blendShader != null) {
			blendMat = new Material(blendShader);
		}
		if (blendShaderWhite != null) {
			blendMatWhite = new Material(blendShaderWhite);
		}
		Camera mainCamera = GetComponent<Camera>();
		
		// A zero mask makes the main camera draw no layers itself, so its output comes entirely
		// from OnRenderImage.
		mainCamera.cullingMask = 0; //ui를 가리는 문제
		
        GameObject preCameraObject = new GameObject();
        preCameraObject.transform.parent = this.transform;
        preCameraObject.name = "PreCamera";
        preCamera = preCameraObject.AddComponent<Camera>();
        // Disabled so it draws only when OnRenderImage calls Render on it explicitly.
        preCamera.enabled   = false;
        // CopyFrom also copies the main camera's now-zero culling mask, so the helper's own mask
        // has to be set after this call.
        preCamera.CopyFrom(mainCamera);
        preCamera.depth     = -2;
        int ignoreLayer     = 1 << LayerMask.NameToLayer("SpecialEffect");
        int uiLayer = 1 << LayerMask.NameToLayer("UI");
        // Inverting the combined bits selects every layer except SpecialEffect and UI.
        preCamera.cullingMask = ~(ignoreLayer | uiLayer);
        // Sized once from the screen at Start, with a 16-bit depth buffer.
        preTexture          = RenderTexture.GetTemporary(Screen.width, Screen.height, 16);
        preCamera.targetTexture = preTexture;
        
        GameObject midCameraObject = new GameObject();
        midCameraObject.transform.parent = this.transform;
        midCameraObject.name = "MidCamera";
        midCamera = midCameraObject.AddComponent<Camera>();
        midCamera.enabled   = false;
        midCamera.CopyFrom(mainCamera);
        // Clears to a solid color, then draws only the Terrain layer.
        midCamera.clearFlags = CameraClearFlags.SolidColor;
		
		int terrainLayer = 1<<LayerMask.NameToLayer("Terrain");
		
        midCamera.cullingMask = terrainLayer;
        midTexture = RenderTexture.GetTemporary(Screen.width, Screen.height, 16);
        midCamera.targetTexture = midTexture;
       
       
        GameObject spCameraObj  = new GameObject("SPCamera");
        spCameraObj.transform.parent = this.transform;
        spCamera = spCameraObj.AddComponent<Camera>();
        spCamera.enabled = false;
        // DontSave keeps this runtime-created camera out of saved scenes.
        spCamera.hideFlags = HideFlags.DontSave;
    }

    void OnDisable() {
    }

    void OnDestroy() {
        if (preCamera != null) {
            DestroyImmediate(preCamera.gameObject);
        }
        if (spCamera != null) {
            DestroyImmediate(spCamera.gameObject);
        }

        if (blendMat != null) {
            DestroyImmediate(blendMat);
        }
        if (blendMatWhite != null) {
            DestroyImmediate(blendMatWhite);
        }


        RenderTexture.ReleaseTemporary(preTexture);
        RenderTexture.ReleaseTemporary(midTexture);
    }

	void OnRenderImage (RenderTexture src, RenderTexture dest) {
		// Taken each frame and released at the end of this method.
		particleRT = RenderTexture.GetTemporary(Screen.width/downSampleFactor, Screen.height/downSampleFactor, 16);
		
		//미리 렌더
		midCamera.Render(); // Terrain
        // The pre camera's output in preTexture is the source for the blit below.
        preCamera.Render();
		
		
		// The black-background blend wins when both flags are set and blendMat exists; with
		// neither material usable, preTexture is copied unchanged.
		if(blendMat != null && blackBackGround) {
			Graphics.Blit (preTexture, particleRT, blendMat);
		} else if(blendMatWhite != null && whiteBackGround) {
			Graphics.Blit (preTexture, particleRT, blendMatWhite);
		} else {
			Graphics.Blit (preTexture, particleRT);
		}
		
        // Copies the main camera's settings each frame, then overrides the fields below, which
        // CopyFrom would otherwise replace.
        spCamera.CopyFrom(GetComponent<Camera>());
        // Clearing only depth keeps the blitted colors already in particleRT, so the cullMask
        // layers are drawn on top of them.
        spCamera.clearFlags         = CameraClearFlags.Depth;
        spCamera.backgroundColor    = new Color(0, 0, 0, 0);
        spCamera.cullingMask        = (int)cullMask;
        spCamera.useOcclusionCulling  = false;
        spCamera.targetTexture      = particleRT;
        spCamera.depth              = 0;
        spCamera.Render();
		
		Graphics.Blit(spCamera.targetTexture, dest);
        RenderTexture.ReleaseTemporary(particleRT);
	}
	
	/// <summary>
	/// Throws when blendShader was unset at Start, because blendMat is then null.
	/// </summary>
	public void SetLuminance( float l ) {
		blendMat.SetFloat("_Luminance", l);
	}

	public void SetWhiteLuminance( float l ) {
		blendMatWhite.SetFloat("_Luminance", l);
	}
	
	public void SetMotionBlur( bool b ) {// obsolete
	}
	
	public void SetMotionBlurStrength( float s ) {// obsolete
	}
}
