using UnityEngine;

[AddComponentMenu("2D Toolkit/Camera/tk2dCamera")]
[ExecuteInEditMode]
/// <summary>
/// This class needs to be present for doing pick correctly
/// 1. For any game
/// 2. In the editor, so we can use OnMouse..., and UI functions appropriately
/// </summary>
public class tk2dCamera : MonoBehaviour
{
	/// <summary>
	//  [SPECIALCASED PROPERTY] 
	//  The tk2dCamera resolution override array provides a convenient way to set up resolution-dependent settings
	//  Unity doesn't provide a Screen.resolutionChangedEvent, so we're forced to poll in the Update loop. 
	//  If you are spawning tk2dCameras on the fly, make sure you set this before the first update loop.
	/// </summary>
	public tk2dCameraResolutionOverride[] resolutionOverride = 
		new tk2dCameraResolutionOverride[1]{ new tk2dCameraResolutionOverride() };

	private tk2dCameraResolutionOverride currentResolutionOverride = null;

	// Main camera that this component is attached to
	// NOTE: this is the camera all screen position variables will be relative to
	public Camera mainCamera = null;
	
	// Singleton instance
	public static tk2dCamera inst = null;
	
	// Ortho Zoom scaling - don't use it directly
	#pragma warning disable
	[System.NonSerialized]
	public float orthoSize = 1; // internal for now
	#pragma warning restore
	
	/// <summary>
	/// Make it a code only property. User can't set it directly in the inspector
	/// </summary>
	[HideInInspector]
	public bool forceResolutionInEditor = false;

	/// <summary>
	/// The part of the world the camera shows.
	/// </summary>
	public Rect ScreenExtents
	{
		get
		{
			float h = mainCamera.orthographicSize * 2.0f;
			float w = h * mainCamera.aspect;
			Vector3 p = mainCamera.transform.position;
			return new Rect(p.x - w / 2.0f, p.y - h / 2.0f, w, h);
		}
	}

	void Awake()
	{
		mainCamera = GetComponent<Camera>();
	}

	void Update()
	{
		// Polled every frame because Unity offers no resolution-change event.
		UpdateCameraMatrix();
	}
	
	// tk2d methods
	public void UpdateCameraMatrix()
	{
		float targetResX = mainCamera.pixelWidth;
		float targetResY = mainCamera.pixelHeight;

		float scale = 1;
		bool found = false;
		// Entries with zero width or height are skipped. The first entry the screen fits wins, so
		// entries should run from largest to smallest.
		for (int i = 0; i < resolutionOverride.Length; ++i)
		{
			tk2dCameraResolutionOverride ovr = resolutionOverride[i];
			if (ovr.width == 0 || ovr.height == 0)
			{
				continue;
			}
			bool fit = (targetResX >= ovr.width && targetResY >= ovr.height);
			
			if (fit)
			{
				scale = ovr.scale;
				currentResolutionOverride = resolutionOverride[i];
				found = true;
				break;
			}
		}
		
		// With no fit, scale stays 1 and currentResolutionOverride keeps its last value.
		if (!found)
		{
			Debug.LogError("Error - unable to find resolution override. Please set a 0..0 entry in tk2dCamera.ResolutionOverride");
		}
		
		// ignore scaled pixelWidth/Height. it confuses everything.
		float screenWidth = targetResX;
		float screenHeight = targetResY;
		// 640 px tall at scale 2 gives an ortho size of 160.
		orthoSize = screenHeight * 0.5f / scale;
	}
}
