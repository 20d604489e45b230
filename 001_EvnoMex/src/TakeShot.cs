/*
 * Turns a tap or a TakePicture call into a scored and saved photo. TakePicture checks the
 * remaining shots and the lock, then sets takeAPhoto. OnPostRender consumes that flag: it raycasts
 * for the aimed animal, builds a Capture of the animals inside the frame's frustum and saves it to
 * the LevelSession, then reads the centred frame from the screen, applies the colour filter and
 * writes a JPG and a thumbnail. The lock and the temporary textures are held until
 * PreviewController reports that the preview has unloaded; only then is the shot counted and the
 * run-out check made. Between shots, FixedUpdate re-aims about every half second, and static
 * events report each step to listeners.
 */
using UnityEngine;
using System.Collections;
using System;
using PBGame;
using PBConfig;
using System.Collections.Generic;
using static Extensions;
using MinoVo;
using System.IO;
using UnityEngine.UI;


public class TakeShot : MonoBehaviour 
{
	//########################################################################
	// FIELDS
	//########################################################################
	public int picsTaken;
	public bool useTouchOnEditor;
	public Text debugText;
	public Transform debugPanel;
	public AudioClip shutterSound;
    public float doubleTapTime = .5f;
    public float doubleTapThreshold = 1f;
    /// <summary>
    /// Replaced in Start by photoCamera.Capacity when a camera exists, and changed later by
    /// SetTotalPics and AddMiniRoll.
    /// </summary>
    public int totalPics = 10;
    public float minAnimalDistance = 30;

    private Touch currentTouch;
	private Vector2 startTouchPosition;
	/// <summary>
	/// Set by TakePicture and cleared by OnPostRender, so each accepted request produces one
	/// capture.
	/// </summary>
	private bool takeAPhoto = false;
	/// <summary>
	/// Held from the shutter until OnPreviewUnloaded, so no second shot can start while a preview
	/// is open.
	/// </summary>
	private bool cameraLocked = false;
	public Shader blurShader;
	private Material blurMaterial;
	public Shader blackAndWhiteShader;
	private Material blackAndWhiteMaterial;
	public Shader sepiaShader;
	private Material sepiaMaterial;
	
	private LevelSession levelSession;
    private RenderTexture filteredTexture;
	private Texture2D screenshot;
	private PhotoCamera photoCamera;

    [Range(0, 100)]
    public int stability = 40;
    [Range(0, 10)]
    public float blurSize = 3.0f;
    [Range(0, 2)]
    public int downsample = 1;
    [Range(1, 4)]
    public int blurIterations = 1;
    /// <summary>
    /// Only consulted by ApplyFilters when there is no photoCamera.
    /// </summary>
    public PhotoCamera.ColorMode colorMode;
    public bool debugInfoInPictures;
    private Camera nguiCamera;
    private Vector2 totalMovement;
	/// <summary>
	/// A bit mask from LayerMask.GetMask, not a layer index; it is shared by both raycasts and by
	/// Capture.CreateCapture.
	/// </summary>
	private int photoColliderLayer;

	private GameObject[] animalsOnScreen;
	/// <summary>
	/// FixedUpdate resets this to null on each refresh, but OnPostRender only overwrites it on a
	/// hit, so a missed shot uses the last refreshed aim.
	/// </summary>
	private GameObject currentAnimalPointed;
	private float currentAnimalCounter;
	private static float UPDATE_ANIMAL_AIM_INTERVAL = 0.5f;
	private HudActions hud;
	private Vector2 frameSize;

	/// <summary>
	/// A factor of 1 gives the thumbnail the picture's own size, for example 1200x800 stays
	/// 1200x800.
	/// </summary>
	private float THUMBNAIL_SIZE_PCT = 1f;

    /// <summary>
    /// Set once the count reaches zero after a preview and cleared by AddMiniRoll; while it is set,
    /// TakePicture raises OnNoRollsPictureTaken instead.
    /// </summary>
    private bool runOutOfPictures;
    private bool levelEnded;

	private Rect screenshotRect;
	private float zoom = 1f;

	/// <summary>
	/// For example, totalPics 10 and picsTaken 3 give 7; this can go below zero if SetTotalPics
	/// lowers the total, which TakePicture's &gt; 0 test still refuses.
	/// </summary>
	public int RemainingPics {
		get {
			return totalPics - picsTaken;
		}
	}

	//########################################################################
	// EVENTS
	//########################################################################
	public delegate void PictureTaken(Texture picture);
	/// <summary>
	/// These events are static, so listeners receive them from every TakeShot instance; each is
	/// raised only after a null check.
	/// </summary>
	public static event PictureTaken OnPictureTaken;

	public delegate void PostPictureShot();
	public static event PostPictureShot OnPostPictureShot;

	public delegate void PrePictureShot();
	public static event PrePictureShot OnPrePictureShot;

	public delegate void PictureCountUpdated(int pictureCount);
	public static event PictureCountUpdated OnPictureCountUpdated;

	public delegate void AnimalPointed(GameObject animal);
	public static event AnimalPointed OnAnimalPointed;

    public delegate void RunOutOfPictures();
    public static event RunOutOfPictures OnRunOutOfPictures;

	public delegate void DebugPictureTaken(Capture capture);
	public static event DebugPictureTaken OnDebugPictureTaken;

	public delegate void NoRollsPictureTaken();
	public static event NoRollsPictureTaken OnNoRollsPictureTaken;

	//########################################################################
	// METHODS
	//########################################################################

	private void Awake() {
		// Awake runs before Start, so these handlers are already attached if LevelSession reports
		// encounters before Start.
		LevelSession.OnAllEncountersLoaded += OnAllEncountersLoaded;
        NotificationCenter.OnLevelEnded += OnEndLevel;
		CameraController.OnZoomChanged += OnZoomChanged;
	}

	private void Start() 
	{
		// A LevelSession must exist in the scene; it is dereferenced on the next line.
		levelSession = FindObjectOfType< LevelSession >();
		photoCamera = levelSession.PhotoCamera;
        runOutOfPictures = false; 
		if ( photoCamera != null ) {
			totalPics = Convert.ToInt32 ( photoCamera.Capacity );
		}

		// Broadcasts the starting count once totalPics has its final value.
		TriggerOnPictureCountUpdated();

		blurMaterial = new Material(blurShader);
		blurMaterial.hideFlags = HideFlags.DontSave;

		blackAndWhiteMaterial = new Material(blackAndWhiteShader);
		blackAndWhiteMaterial.hideFlags = HideFlags.DontSave;

		sepiaMaterial = new Material(sepiaShader);
		sepiaMaterial.hideFlags = HideFlags.DontSave;

		PreviewController.OnPreviewUnloaded += OnPreviewUnloaded;
		photoColliderLayer = LayerMask.GetMask(new string[] { "Characters", "CharacterOccluders", "CLC_DistantObjects_01",
															"CLC_DistantObjects_02", "CLC_DistantObjects_03", "CLC_DistantObjects_04"});
		currentAnimalCounter = 0f;
		hud = FindObjectOfType<HudActions>();

		// Without a photoCamera, the animal list is gathered here rather than waiting for
		// LevelSession's event.
		if ( photoCamera == null ) {
			OnAllEncountersLoaded();
		}

        frameSize = hud.GetFrameSize();
        int screenWidth = Screen.width;
        int screenHeight = Screen.height;
        // The integer cast comes before the halving; for example, a 1920x1080 screen and an
        // 1200x800 frame give offsets 360 and 140, which centre the rectangle.
        int xOffset = ((int)(screenWidth - frameSize.x)) / 2;
        int yOffset = ((int)(screenHeight - frameSize.y)) / 2;
		screenshotRect = new Rect(xOffset, yOffset, frameSize.x, frameSize.y);

		Debug.Log("FrameSize: " + frameSize + " screenshotRect:" + screenshotRect);

	}

	void OnAllEncountersLoaded() {
		// This is a snapshot, so Animal-tagged objects created later are not scored until the
		// method runs again.
		animalsOnScreen = GameObject.FindGameObjectsWithTag("Animal");
	}

	private void OnEnable() {

		if ( GetComponent< TouchScript.Gestures.TapGesture>() != null ) {
			GetComponent< TouchScript.Gestures.TapGesture>().Tapped += tappedHandler;
		}
	}

	private void OnDisable() {

		if ( GetComponent< TouchScript.Gestures.TapGesture>() != null ) {
			GetComponent< TouchScript.Gestures.TapGesture>().Tapped -= tappedHandler;
		}
		
		if ( OnAnimalPointed != null ) {
			// Sending null tells listeners that nothing is being aimed at while this component is
			// off.
			OnAnimalPointed(null);
		}
	}


	void Update() {
	}

	void MouseMove() {
		if ( Input.GetKeyUp ( KeyCode.R ) ) {
			TakePicture();
		}
	}

	public void TakePicture() 
	{
		// A shot needs photos left, no open preview, film not exhausted and the level still
		// running; only the out-of-film refusal is reported.
		if ( RemainingPics > 0 && !cameraLocked && !runOutOfPictures && !levelEnded) {
			takeAPhoto = true;
			PlayMusic playMusic = GetComponent< PlayMusic >();
			if ( playMusic != null ) {
				playMusic.StopParticles();
			}
			cameraLocked = true;
			audio.PlayOneShot ( shutterSound );
			if ( OnPrePictureShot != null ) {
				OnPrePictureShot();
			}
		} else if ( runOutOfPictures && OnNoRollsPictureTaken != null ) {
			OnNoRollsPictureTaken();
		}
	}

	void tappedHandler (object sender, EventArgs e)
	{
		TakePicture();
	}

	/// <summary>
	/// Builds the four side planes of the frustum through the frame rectangle; these are passed to
	/// Capture.CreateCapture.
	/// </summary>
	Plane[] CameraPlanesForScreenRectangle(Rect screenRect) {

		var planes = new Plane[4];
		var cam = Camera.main;
		var camPosition = cam.transform.position;
		var camUp = cam.transform.up;
		var camRight = cam.transform.right;

		// Depth 100 only picks a point on each corner ray; subtracting camPosition leaves the ray
		// direction from the camera.
		var lowerLeft = cam.ScreenToWorldPoint(new Vector3( screenRect.x,
															screenRect.y,
															100)) - camPosition;
		var upperRight = cam.ScreenToWorldPoint(new Vector3(screenRect.x + screenRect.width,
															screenRect.y + screenRect.height,
															100)) - camPosition;

		// Each plane passes through the camera and spans one frame edge; the cross-product order
		// sets which way its normal faces, so swapping arguments flips it.
		planes[0] = PlaneFromOriginAndTangents(camPosition, camUp, lowerLeft);
		planes[1] = PlaneFromOriginAndTangents(camPosition, lowerLeft, camRight);
		planes[2] = PlaneFromOriginAndTangents(camPosition, upperRight, camUp);
		planes[3] = PlaneFromOriginAndTangents(camPosition, camRight, upperRight);
		return planes;
	}

	Plane PlaneFromOriginAndTangents(Vector3 origin, Vector3 tangent1, Vector3 tangent2) {
		return new Plane( Vector3.Cross( tangent1, tangent2 ).normalized, origin );
	}

	IEnumerator OnPostRender() 
	{
		// Runs after the camera has rendered, so the frame is complete when ReadCroppedScreen
		// reads it.
		if ( takeAPhoto ) {
			var screenRect = new Rect( (int) (Screen.width - frameSize.x) / 2,
									   (int) (Screen.height - frameSize.y) / 2,
										frameSize.x,
									    frameSize.y);
			// Cleared before any work, so a later exception cannot repeat the shot on the next
			// render.
			takeAPhoto = false;
			var frustumPlanes = CameraPlanesForScreenRectangle(screenRect);

            var cameraPosition = Camera.main.transform.position;
			Capture capture = null;
			// Separate try blocks keep a scoring failure from stopping the screenshot from being
			// read.
			try {
	            RaycastHit hit;
	            if (Physics.Raycast(cameraPosition, Camera.main.transform.forward, out hit, Mathf.Infinity, photoColliderLayer)) {
	                var objectHit = hit.collider.gameObject;
	                GetRootGameObject getRoot = objectHit.GetComponent<GetRootGameObject>();
	                if (getRoot != null && getRoot.RootGO.CompareTag("Animal")) {
	                    currentAnimalPointed = getRoot.RootGO;
	                }
	            }

				List<Animal> animals;
				// Every animal returned in animals gets a notification and its floating text.
				capture = Capture.CreateCapture(animalsOnScreen, frustumPlanes,
													Camera.main, frameSize, photoColliderLayer, 
													currentAnimalPointed, out animals);
				foreach ( Animal animal in animals ) {
					TriggerOnPictureTaken(animal);
				}
				levelSession.SaveCapture2( capture );
			} catch ( Exception e ) {
				Debug.LogException(e);
			}

			screenshot = ReadCroppedScreen();
			try {
				// Filtering happens first, so listeners and the saved files both receive the
				// tinted image.
				var picture = ApplyFilters(screenshot);

				TriggerOnPictureTaken(picture);
				SavePictureToDisk(capture, picture, null, null, true);
				if ( OnPostPictureShot != null ) {
					OnPostPictureShot();
				}
				// With debug info on, the picture's scores and the zoom it was taken at are shown.
				if ( debugInfoInPictures && OnDebugPictureTaken != null ) {
					capture.DebugZoom = zoom;
					OnDebugPictureTaken( capture );
				}
			} catch ( Exception e ) {
				Debug.LogException(e);
			}

		}
		yield return null;
	}

	Texture2D ReadCroppedScreen() {
		var texture = new Texture2D( (int)frameSize.x, (int)frameSize.y, TextureFormat.RGB24, false );
		// ReadPixels copies screenshotRect from the active render target into the texture at its
		// origin, and Apply uploads the copy.
		texture.ReadPixels(screenshotRect, 0, 0);
		texture.Apply();

		return texture;
	}

	private void SavePictureToDisk( Capture capture, Texture2D picture, 
										string path = null, string filename = null,
										bool saveThumbnails = true) {
		byte[] bytes;
		bytes = picture.EncodeToJPG(100);
		File.WriteAllBytes(Util.GetPicturePath(capture.Filename), bytes);
		if (saveThumbnails) {
			SaveThumbnailToDisk(capture, picture);
		}
	}

	private void SaveThumbnailToDisk(Capture capture, Texture2D picture) {
		int width = (int) (picture.width * THUMBNAIL_SIZE_PCT);
		int height = (int) (picture.height * THUMBNAIL_SIZE_PCT);
		// The picture is encoded after this call, and the thumbnail path comes from the capture's
		// own ThumbnailFilename.
		TextureScale.Bilinear( picture, width, height );

		byte[] bytes;
		bytes = picture.EncodeToJPG(100);
		File.WriteAllBytes(Util.GetPicturePath(capture.ThumbnailFilename), bytes);
	}

	private void TriggerOnPictureTaken(Animal animal) {
		NotificationCenter.TriggerOnPictureTaken(animal.gameObject);
		FloatingTextEmitter emitter = animal.GetComponentInChildren< FloatingTextEmitter>();
		if ( emitter != null ) {
			emitter.ShowFloatingText();
		}
	}

	private void TriggerOnPictureTaken(Texture picture) {
		if ( OnPictureTaken != null ) {
			OnPictureTaken( picture );
		}
	}

	/// <summary>
	/// photoCamera's colour mode wins; without one, the inspector colorMode is used; any other mode
	/// leaves material null.
	/// </summary>
	private Texture2D ApplyFilters( Texture2D src) {
		Material material = null;
		if ( photoCamera != null ) {
			if ( photoCamera.GetColorMode() == PhotoCamera.ColorMode.BnW ) {
				material = blackAndWhiteMaterial;
			} else if ( photoCamera.GetColorMode() == PhotoCamera.ColorMode.SEPIA ) {
				material = sepiaMaterial;
			}

		} else if ( photoCamera == null ) {
			if ( UnityEngine.Random.Range ( 1, 101 ) > this.stability ) {
			}

			if ( colorMode == PhotoCamera.ColorMode.BnW ) {
				material = blackAndWhiteMaterial;
			} else if ( colorMode == PhotoCamera.ColorMode.SEPIA ) {
				material = sepiaMaterial;
			}
		}

		var picture = src;
		if ( material != null ) {
			int rtW = picture.width;
			int rtH = picture.height;
			// Held in filteredTexture until OnPreviewUnloaded releases it.
			filteredTexture = RenderTexture.GetTemporary(rtW, rtH, 0, RenderTextureFormat.Default );

			filteredTexture.filterMode = FilterMode.Bilinear;
			Graphics.Blit(src, filteredTexture, material);
		}

		if ( filteredTexture != null ) {
			// ReadPixels reads the active target, so filteredTexture must be made active first.
			RenderTexture.active = filteredTexture;
			// The read-back texture matches the source size and uses RGB24, like the screenshot.
			int blitW = picture.width;
			int blitH = picture.height;
			var output = new Texture2D( blitW, blitH, TextureFormat.RGB24, false );
			output.ReadPixels(new Rect(0, 0, blitW, blitH), 0, 0);
			output.Apply();
			return output;
		}

		// Without a filter, the screenshot itself is returned, so the later Destroy(screenshot)
		// frees the saved picture too.
		return src;
	}
	

	/// <summary>
	/// Ends a shot: frees the textures, unlocks, counts it and rebroadcasts. For example, 9 taken
	/// of 10 becomes 10, RemainingPics becomes 0, and OnRunOutOfPictures fires once unless the
	/// level has ended.
	/// </summary>
	private void OnPreviewUnloaded() {
		RenderTexture.ReleaseTemporary(filteredTexture);
		Destroy(screenshot);
		cameraLocked = false;
		picsTaken++;
		TriggerOnPictureCountUpdated();

		if ( RemainingPics <= 0 && !runOutOfPictures ) {
			runOutOfPictures = true;
			if ( !levelEnded && OnRunOutOfPictures != null ) {
				OnRunOutOfPictures();
			}
		}
	}


	void OnEndLevel() {
		// Blocks further shots and suppresses the run-out event.
		levelEnded = true;
	}

	void TriggerOnPictureCountUpdated() {
		if ( OnPictureCountUpdated != null ) {
			OnPictureCountUpdated ( RemainingPics );
		}
	}

	void OnDestroy() {
		PreviewController.OnPreviewUnloaded -= OnPreviewUnloaded;
        NotificationCenter.OnLevelEnded -= OnEndLevel;
		CameraController.OnZoomChanged -= OnZoomChanged;
	}

	void OnZoomChanged(float zoom) {
		// Kept only to stamp capture.DebugZoom for debug output.
		this.zoom = zoom;
	}

	
	void FixedUpdate() {
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the aim refreshes once
		// more than 0.5 s of steps have accumulated.
		currentAnimalCounter += Time.deltaTime;
		if ( currentAnimalCounter > UPDATE_ANIMAL_AIM_INTERVAL ) {
			var cameraPosition = Camera.main.transform.position;
			var direction = Camera.main.transform.forward;
			// Cleared first, so a miss or a non-animal hit reports null.
			currentAnimalPointed = null;
			RaycastHit hit;
			if ( Physics.Raycast(cameraPosition, direction, out hit, Mathf.Infinity, photoColliderLayer) ) {
				var objectHit = hit.collider.gameObject;
				GetRootGameObject getRoot = objectHit.GetComponent<GetRootGameObject>();
				if ( getRoot != null && getRoot.RootGO.CompareTag("Animal") ) {
					currentAnimalPointed = getRoot.RootGO;
				}
			}

			// Raised on every refresh, even when the aimed animal has not changed.
			if ( OnAnimalPointed != null ) {
				OnAnimalPointed(currentAnimalPointed);
			}

			currentAnimalCounter = 0f;
		}
	}
	
	/// <summary>
	/// Rebroadcasts the new count but leaves runOutOfPictures as it is.
	/// </summary>
	public void SetTotalPics( int totalPics ) {
		this.totalPics = totalPics;
		TriggerOnPictureCountUpdated();
	}

	public void AddMiniRoll(int amount) {
		// Clearing the flag lets TakePicture accept shots again once RemainingPics is above zero.
		runOutOfPictures = false;
		totalPics += amount;
		hud.MiniRollAdded();
	}
}
