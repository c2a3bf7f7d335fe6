/*
 * Runs an Android photo-sticker editing screen. It shows a chosen photo full screen, lets the user
 * place, drag, pinch-scale and rotate sticker objects, and then save or share the composed screen.
 * Start sizes the layout from the screen, loads GUIStyle backgrounds from Resources, records the
 * tween home positions, and reads the photo path and unlock flag from PlayerPrefs. Each frame,
 * Update either moves the sticker hit by a raycast or swipes the two-page sticker menu, and OnGUI
 * draws the share bar, the menu or the toolbar as the flags showMenu, showSocialNetwork,
 * savingImage and hideGUI select. Save and share run as coroutines that capture the screen, write
 * files and then change those flags, while the PlayerPrefs key "fromButton" tells
 * alertButtonClicked which plugin alert was answered.
 */
using UnityEngine;
using System.Collections;

public class Edit_Script_2 : MonoBehaviour {
	/// <summary>
	/// Mirrors PlayerPrefs "unlocked" == 1, read in Start. When false, the nine second-page menu
	/// slots draw the Locked style and load AR_Scene instead of adding stickers.
	/// </summary>
	public bool unlocked;
	
	//Save
	public bool imageSaved;
	
	//More Buttons
	public bool hideGUI;
	/// <summary>
	/// While either this or hideGUI is true, OnGUI skips the whole menu/toolbar block, which keeps
	/// those controls out of screen captures. The share bar is drawn regardless, since it has its
	/// own flag.
	/// </summary>
	public bool savingImage;
	
	//menu button
	public GUIStyle empty;
	public GUIStyle toolBar;
	/// <summary>
	/// Assigned "iPadHD" in the portrait branch of Start. It forms part of the topBar texture path,
	/// and any value other than "i5" selects the _iPad frame prefabs.
	/// </summary>
	public string toolbarSource;
	public GUIStyle topBar;
	public GUIStyle arrow;
	
	//Texture
	public GUIStyle photo;
	
	//Stickers
	public GUIStyle back;
	public GUIStyle item;
	public GUIStyle delete;
	public GUIStyle reset;
	public GUIStyle save;
	public GUIStyle cancel;
	
	//Menu UI textures
	public Texture2D Menu_BG;
	public Texture2D bullet1;
	public Texture2D bullet2;
	
	//Stickers in menu
	public GUIStyle Menu_Sticker1;
	public GUIStyle Menu_Sticker2;
	public GUIStyle Menu_Sticker3;
	public GUIStyle Menu_Sticker4;
	public GUIStyle Menu_Sticker5;
	public GUIStyle Menu_Sticker6;
	public GUIStyle Menu_Sticker7;
	public GUIStyle Menu_Sticker8;
	public GUIStyle Menu_Sticker9;
	public GUIStyle Menu_Sticker10;
	public GUIStyle Menu_Sticker11;
	public GUIStyle Menu_Sticker12;
	public GUIStyle Menu_Sticker13;
	public GUIStyle Menu_Sticker14;
	public GUIStyle Menu_Sticker15;
	public GUIStyle Menu_Sticker16;
	public GUIStyle Menu_Sticker17;
	public GUIStyle Menu_Sticker18;
	/// <summary>
	/// Its background is set to the lock image in Start, and it is used for every second-page slot
	/// while unlocked is false.
	/// </summary>
	public GUIStyle Locked;
	
	/// <summary>
	/// Touch x at TouchPhase.Began and the latest touch x. Comparing them gives the swipe
	/// direction: a finger that ended left of where it began moves toward page 2.
	/// </summary>
	public float startingPosition;
	public float currentPosition;
	
	//Save Image
	public string fileName;
	
	//prefabs
	private GameObject gameObj;
	private GameObject selectedObj;
	private GameObject photoPreviewer;
	/// <summary>
	/// Filled by Physics.Raycast in Update, which then reads hit.transform to pick the sticker.
	/// </summary>
	private RaycastHit hit;
	/// <summary>
	/// Distance in pixels between the two touches, used as the pinch baseline. It is set when the
	/// second finger begins and replaced after each nonzero change.
	/// </summary>
	private float prevDistance;
	/// <summary>
	/// Read from PlayerPrefs "imagePathway" in Start, and checked by the save button before
	/// capturing.
	/// </summary>
	public string imagePath;
	
	//format menu button size & ypos
	private float buttonWidth;
	private float buttonHeight;
	private float buttonY;
	private float arrowY;
	private float arrowHeight;
	
	/// <summary>
	/// True while the toolbar rects sit at their recorded home positions. toggleToolbar flips it
	/// only when it actually starts a tween.
	/// </summary>
	private bool toolbarState;
	/// <summary>
	/// True while the sticker menu covers the screen. It also switches Update from moving stickers
	/// to swiping menu pages.
	/// </summary>
	private bool showMenu;
	
	//buttons for tween
	LTRect buttonRect1;
	/// <summary>
	/// LeanTween animates these LTRects, and OnGUI reads their .rect every pass, so a running tween
	/// moves the drawn buttons with no further code.
	/// </summary>
	LTRect buttonRect2;
	LTRect buttonRect3;
	LTRect buttonRect4;
	LTRect buttonRect5;
	LTRect toolBarRect;
	LTRect arrowRect;
	
	//orig position for tween
	private Vector2 button1Orig;
	/// <summary>
	/// Home positions captured once in initiateLeanTween. toggleToolbar tweens back to these
	/// instead of reversing the multiplier, so repeated toggles don't drift.
	/// </summary>
	private Vector2 button2Orig;
	private Vector2 button3Orig;
	private Vector2 button4Orig;
	private Vector2 button5Orig;
	private Vector2 toolBarOrig;
	private Vector2 arrowOrig;
	
	//Menu X position
	int pageNum;
	/// <summary>
	/// pageNum is the page the menu should end on and currentPage the page it last settled on.
	/// xPosition is the grid's horizontal offset, kept between -Screen.width (page 2 in view) and 0
	/// (page 1) by menuBoundaries.
	/// </summary>
	float xPosition;
	
	//format menu button size & ypos
	private float menuButtonWidth;
	private float menuButtonHeight;
	
	//menu button X pos
	private float firstMenuBut1X;
	/// <summary>
	/// Second-page columns are the first-page columns plus one screen width. With Screen.width 1000
	/// they are 60, 380, 690 and 1060, 1380, 1690, so xPosition -1000 puts page 2 where page 1 was.
	/// </summary>
	private float firstMenuBut2X;
	private float firstMenuBut3X;
	private float secondMenuBut1X;
	private float secondMenuBut2X;
	private float secondMenuBut3X;
	
	//menu button Y pos
	private float menuButY1;
	/// <summary>
	/// Row tops at 21%, 41% and 61% of screen height, shared by both pages.
	/// </summary>
	private float menuButY2;
	private float menuButY3;
	
	//is Scrolling?
	private bool isScrolling;
	
	/// <summary>
	/// True while menuSwitchPage should keep sliding xPosition. Every sticker button also ignores
	/// taps while it is set.
	/// </summary>
	private bool switchPage;
	private int currentPage;
	/// <summary>
	/// Pixels added to or taken from xPosition per Update during a page slide.
	/// </summary>
	private float switchSpeed;	
	
	private float photo_size_height;
	private float photo_size_width;
	
	/// <summary>
	/// PNG bytes of the last SavePhoto capture. The share buttons store them base64-encoded in
	/// PlayerPrefs "Bytes" before loading another scene.
	/// </summary>
	byte[] bytes;
	private string filePath;
	/// <summary>
	/// File name of the latest CaptureScreenshot, relative to Application.persistentDataPath. It is
	/// separate from the public fileName field.
	/// </summary>
	private string filename;

	/// <summary>
	/// Shows the bottom share bar. It is set by SavePhoto and showGUIandCapture, and cleared by the
	/// bar's back button and by the capture coroutines before they capture.
	/// </summary>
	private bool showSocialNetwork;
	
	private float button_width;
	/// <summary>
	/// Share-bar button size: 17% of screen width, with height at 0.77 of that width.
	/// </summary>
	private float button_height;
	
	public GUIStyle fb;
	public GUIStyle tw;
	public GUIStyle email;
	public GUIStyle exit;
	public GUIStyle cameraRoll;
	public GUIStyle bar;
    public GUIStyle back2;
    public GUIStyle delete_style;
    public GUIStyle reset_style;
    public GUIStyle save_style;
    public GUIStyle menu_style;
	
	//Menu style
	public Texture2D darkBG;
	public GUIStyle TopButton1;
	public GUIStyle TopButton2;
	public GUIStyle TopButton3;
	public GUIStyle froggy;
	public GUIStyle vanness;
	public GUIStyle bepop;
	public GUIStyle aditas;
	public GUIStyle xena;
	public GUIStyle zero;
	/// <summary>
	/// Overwritten with "Froggy" on every OnGUI pass while the menu is open, then shown as the
	/// first top button's label.
	/// </summary>
	public string characterName;
	
	public string screenShotPath;
	
	public string pathToPhoto;
	/// <summary>
	/// A one-shot request: the next OnGUI pass clears it and scales the file named by filename.
	/// </summary>
	public bool scale;
	/// <summary>
	/// Persistent counter kept in PlayerPrefs "screenShotNumber"; it reads 0 before anything has
	/// been stored.
	/// </summary>
	public static int ScreenShotNumber
	{
	  get { return PlayerPrefs.GetInt("screenShotNumber"); }
	  set { PlayerPrefs.SetInt("screenShotNumber", value); }
	}
	
	/// <summary>
	/// Converts finger movement into world units. A 20 px move over a 0.0167 s frame at 0.3 shifts
	/// the sticker by about 0.1.
	/// </summary>
	float dragSpeed = 0.3f;
	/// <summary>
	/// Bounds on a sticker's x scale. At either bound the scale snaps to (s, 1.6·s, s), keeping the
	/// y-to-x ratio of 1.6 used while pinching.
	/// </summary>
	float minScale = 1;
	float maxScale = 3;
	
	/// <summary>
	/// Waits one frame so the scene can draw, then closes any plugin progress dialog still open.
	/// </summary>
	IEnumerator Loading () {		
		yield return 0;
		EtceteraAndroid.hideProgressDialog();
	}
	
	/// <summary>
	/// Order matters here: the layout values must exist before initiateLeanTween builds rects from
	/// them, and toolbarSource must be set before loadTextures uses it in a path.
	/// </summary>
	void Start () {
		
		imageSaved = false;		
		
		showSocialNetwork = false;
		// With a 720 px wide screen this gives a 122.4 × 94.2 px share button.
		button_width = Screen.width * 0.17f;
		button_height = button_width * 0.77f;

		TopButton1.alignment = TextAnchor.UpperCenter;
		TopButton2.alignment = TextAnchor.UpperCenter;
		TopButton3.alignment = TextAnchor.UpperCenter;
		
		TopButton1.fontSize = 40;
		TopButton2.fontSize = 40;
		TopButton3.fontSize = 40;
		
		// Each call loads the same font asset from Resources; a missing asset leaves the font
		// null.
		TopButton1.font = Resources.Load ("Fonts/Academic_M54") as Font;
		TopButton2.font = Resources.Load ("Fonts/Academic_M54") as Font;
		TopButton3.font = Resources.Load ("Fonts/Academic_M54") as Font;
		
		TopButton1.normal.textColor = Color.yellow;
		TopButton2.normal.textColor = Color.white;
		TopButton3.normal.textColor = Color.white;
		
		// Locks orientation to whichever way the screen is already longer. A square screen matches
		// neither branch and leaves orientation unchanged.
		if(Screen.width > Screen.height){
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
		else if(Screen.width < Screen.height){
			Screen.orientation = ScreenOrientation.Portrait;
		}
		
		// Any stored value other than 1, including a missing key (read as 0), leaves the second
		// page locked.
		if(PlayerPrefs.GetInt("unlocked") == 1){
			unlocked = true;
		}
		else{
			unlocked = false;
		}
		
		xPosition = 0.0f;
		
		isScrolling = false;
		switchPage = false;
		
		// Computed once from the first frame's deltaTime. At 0.02 s this is 200 × 0.02 × 15 = 60
		// px per Update step during a slide.
		switchSpeed = 200 * Time.deltaTime * 15;
		
		//format menu button XY & dimensions
		if(Screen.width < Screen.height){
			toolbarSource = "iPadHD";
			
			// The arrow sits at 83% of height, just above the toolbar buttons at 90.6%.
			arrowY = Screen.height * 0.830f;
			arrowHeight = Screen.height * 0.05f;
			
			buttonWidth = Screen.width * 0.170f;
			buttonHeight = buttonWidth * 0.77f;
			buttonY = Screen.height * 0.906f;
			
			// Menu buttons are square, at a quarter of the screen width.
			menuButtonWidth = Screen.width * 0.25f;
			menuButtonHeight= menuButtonWidth;
		
			firstMenuBut1X = Screen.width * 0.060f;
			firstMenuBut2X = Screen.width * 0.380f;
			firstMenuBut3X = Screen.width * 0.690f;
			
			secondMenuBut1X = Screen.width * 1.060f;
			secondMenuBut2X = Screen.width * 1.380f;
			secondMenuBut3X = Screen.width * 1.690f;
			
			// Three rows spaced 20% of height apart, starting below the top buttons at 12%.
			menuButY1 = Screen.height * 0.210f;
			menuButY2 = Screen.height * 0.410f;
			menuButY3 = Screen.height * 0.610f;
		}
		
		//init the tween buttons, initial position
		initiateLeanTween();
		
		// Starts as true because initiateLeanTween has just placed every rect at its home
		// position.
		toolbarState = true;
		savingImage = false;
		hideGUI = false;
	
		// Must follow the toolbarSource assignment, since the topBar texture path is built from
		// it.
		loadTextures();
		
		Locked.normal.background = Resources.Load ("Images/Stickers_Menu/Lock") as Texture2D;
		//set Prefabs and get photo path
		photoPreviewer = Instantiate(Resources.Load("Prefabs/photoPreviewer")) as GameObject;
		// photoPreviewer, created just above from a Resources prefab, displays the chosen photo
		// behind the stickers.
		imagePath = PlayerPrefs.GetString("imagePathway");
		
		// When the plugin returns null for the path, the preview keeps its prefab texture and both
		// photo size fields stay at 0.
		if(EtceteraAndroidManager.textureFromFileAtPath(imagePath) != null){
			photo_size_height = EtceteraAndroidManager.textureFromFileAtPath(imagePath).height;
			photo_size_width = EtceteraAndroidManager.textureFromFileAtPath(imagePath).width;
		}
		
		// The photo is stretched to the full screen rectangle whatever its own aspect ratio.
		photoPreviewer.guiTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		
		if(EtceteraAndroidManager.textureFromFileAtPath(imagePath) != null){
			photoPreviewer.guiTexture.texture = EtceteraAndroidManager.textureFromFileAtPath(imagePath);
			photo_size_height = EtceteraAndroidManager.textureFromFileAtPath(imagePath).height;
			photo_size_width = EtceteraAndroidManager.textureFromFileAtPath(imagePath).width;
		}
		
		// Coming back from the card scanner: hides the toolbar, opens the menu and, with
		// currentPage 1 below pageNum 2, lets menuSwitchPage slide the grid to page 2. The flag is
		// then reset so this happens only on the first visit.
		if(PlayerPrefs.GetInt("fromAR") == 1){
			toggleToolbar();
			showMenu = true;
			pageNum = 2;
			currentPage = 1;
			switchPage = true;
			// Tags the toast-related state so alertButtonClicked, which acts only on "back",
			// ignores any alert answered next.
			PlayerPrefs.SetString("fromButton","sticker");
			EtceteraAndroid.showToast("Success! You have unlocked the extra stickers.",true);
			PlayerPrefs.SetInt("fromAR",0);
		}
		else
		{
			pageNum = 1;
			currentPage = pageNum;
		}
		
		// Run last, so the dialog is closed only after all the setup above has finished.
		StartCoroutine( Loading());
		
	}
	
	/// <summary>
	/// Runs before Start, so both flags are already false by the time Start and the first OnGUI
	/// read them.
	/// </summary>
	void Awake()
	{
		scale = false;
		imageSaved = false;
	}
	
	/// <summary>
	/// Replaces the backgrounds of the inspector-assigned GUIStyles with textures from Resources. A
	/// path that fails to load yields null through the as-cast, leaving that style with no
	/// background.
	/// </summary>
	void loadTextures(){
		fb.normal.background = Resources.Load ("Buttons/FBbutton") as Texture2D;
		tw.normal.background = Resources.Load ("Buttons/twitterbutton") as Texture2D;
		email.normal.background = Resources.Load ("Buttons/emailbutton") as Texture2D;
		cameraRoll.normal.background = Resources.Load ("Buttons/gallery") as Texture2D;
		exit.normal.background = Resources.Load ("Buttons/arrow") as Texture2D;
		bar.normal.background = Resources.Load ("Buttons/bar") as Texture2D;
        back2.normal.background = Resources.Load("Buttons/back") as Texture2D;
		
		//Menu button
		topBar.normal.background = Resources.Load ("Images/Menu/" + toolbarSource + "/LK_Cancel") as Texture2D;
		toolBar.normal.background = Resources.Load ("Buttons/itemBar") as Texture2D;
		arrow.normal.background = Resources.Load ("Images/PhotoButtons/arrow") as Texture2D;
		
		//Stickers
        delete_style.normal.background = Resources.Load("Buttons/delete") as Texture2D;
        reset_style.normal.background = Resources.Load("Buttons/reset") as Texture2D;
        save_style.normal.background = Resources.Load("Buttons/save") as Texture2D;
        menu_style.normal.background = Resources.Load("Buttons/item") as Texture2D;
		// cancel and delete load from Images/PhotoButtons, while the toolbar itself draws
		// delete_style and the other *_style fields.
		cancel.normal.background = Resources.Load ("Images/PhotoButtons/cancel") as Texture2D;
		delete.normal.background = Resources.Load ("Images/PhotoButtons/delete") as Texture2D;
 
		
		//Menu UI styles
		Menu_BG = Resources.Load ("Images/Menu/Android/itemBG") as Texture2D;
		
		bullet1 = Resources.Load ("Images/Menu/Android/page01") as Texture2D;
		bullet2 = Resources.Load ("Images/Menu/Android/page02") as Texture2D;
		
		darkBG = Resources.Load ("Images/Menu/Android/DarkgreenBG") as Texture2D;
		
		TopButton1.normal.background = Resources.Load ("Buttons/bluebubble") as Texture2D;
		TopButton2.normal.background = Resources.Load ("Buttons/greenbubble") as Texture2D;
		TopButton3.normal.background = Resources.Load ("Buttons/greenbubble") as Texture2D;
		
		//Menu styles
		Menu_Sticker1.normal.background = Resources.Load("Images/Stickers_Menu/01") as Texture2D;
		Menu_Sticker2.normal.background = Resources.Load("Images/Stickers_Menu/02") as Texture2D;
		Menu_Sticker3.normal.background = Resources.Load("Images/Stickers_Menu/03") as Texture2D;
		Menu_Sticker4.normal.background = Resources.Load("Images/Stickers_Menu/04") as Texture2D;
		Menu_Sticker5.normal.background = Resources.Load("Images/Stickers_Menu/05") as Texture2D;
		Menu_Sticker6.normal.background = Resources.Load("Images/Stickers_Menu/06") as Texture2D;
		Menu_Sticker7.normal.background = Resources.Load("Images/Stickers_Menu/07") as Texture2D;
		Menu_Sticker8.normal.background = Resources.Load("Images/Stickers_Menu/08") as Texture2D;
		Menu_Sticker9.normal.background = Resources.Load("Images/Stickers_Menu/09") as Texture2D;
		Menu_Sticker10.normal.background = Resources.Load("Images/Stickers_Menu/10") as Texture2D;
		Menu_Sticker11.normal.background = Resources.Load("Images/Stickers_Menu/11") as Texture2D;
		Menu_Sticker12.normal.background = Resources.Load("Images/Stickers_Menu/12") as Texture2D;
		Menu_Sticker13.normal.background = Resources.Load("Images/Stickers_Menu/13") as Texture2D;
		Menu_Sticker14.normal.background = Resources.Load("Images/Stickers_Menu/14") as Texture2D;
		Menu_Sticker15.normal.background = Resources.Load("Images/Stickers_Menu/15") as Texture2D;
		Menu_Sticker16.normal.background = Resources.Load("Images/Stickers_Menu/16") as Texture2D;
		Menu_Sticker17.normal.background = Resources.Load("Images/Stickers_Menu/17") as Texture2D;
		Menu_Sticker18.normal.background = Resources.Load("Images/Stickers_Menu/18") as Texture2D;
	}
	
	/// <summary>
	/// Clears scale one second after OnGUI starts it. OnGUI already clears the flag itself, so this
	/// is a second reset.
	/// </summary>
	IEnumerator scaleDown () {
	  yield return new WaitForSeconds(1);  
		scale = false;
	}

	/// <summary>
	/// Lays the five toolbar buttons in one row at buttonY, with the arrow centred above the middle
	/// one, then snapshots every start point for toggleToolbar's return trip.
	/// </summary>
	void initiateLeanTween(){
		buttonRect1 = new LTRect(Screen.width * 0.038f, buttonY, buttonWidth , buttonHeight);
		buttonRect2 = new LTRect(Screen.width * 0.230f, buttonY, buttonWidth, buttonHeight);
		buttonRect3 = new LTRect(Screen.width * 0.415f, buttonY, buttonWidth , buttonHeight);
		buttonRect4 = new LTRect(Screen.width * 0.600f, buttonY, buttonWidth, buttonHeight);
		buttonRect5 = new LTRect(Screen.width * 0.790f, buttonY, buttonWidth , buttonHeight);
		// The toolbar's height is 27% of the screen width rather than of the height, so it keeps
		// the button row's proportions.
		toolBarRect = new LTRect(0, Screen.height * 0.855f, Screen.width , Screen.width * 0.27f);
		arrowRect = new LTRect(Screen.width * 0.415f, arrowY, buttonWidth , arrowHeight);
		
		toolBarOrig = new Vector2(toolBarRect.rect.x , toolBarRect.rect.y);
		arrowOrig = new Vector2(arrowRect.rect.x , arrowRect.rect.y);
		button1Orig = new Vector2(buttonRect1.rect.x , buttonRect1.rect.y);
		button2Orig = new Vector2(buttonRect2.rect.x , buttonRect2.rect.y);
		button3Orig = new Vector2(buttonRect3.rect.x , buttonRect3.rect.y);
		button4Orig = new Vector2(buttonRect4.rect.x , buttonRect4.rect.y);
		button5Orig = new Vector2(buttonRect5.rect.x , buttonRect5.rect.y);
	}
	
	/// <summary>
	/// The clamp and the page slide run every frame, even with no touches, so a slide finishes
	/// after the finger lifts.
	/// </summary>
	void Update () {
		
		menuBoundaries();
		menuSwitchPage();
		
		if(Input.touchCount > 0)
		{
			// Only the first touch drives the raycast and the swipe; the second is read only for
			// pinching.
			Touch currentTouch = Input.GetTouch(0);
			Ray ray = Camera.main.ScreenPointToRay(currentTouch.position);
			
			if(!showMenu){
				// Hits colliders within 10 world units of the camera, whatever their tag.
				if(Physics.Raycast(ray,out hit,10)){
					// On a fresh grab, every tagged sticker is pushed back to z 2 and the hit
					// object moved to z 1 so it draws in front. selectedObj keeps the choice for
					// the delete button after gameObj is cleared.
					if(gameObj == null){
						//select sticker
						foreach (GameObject sticker in GameObject.FindGameObjectsWithTag("Stickers")) {
							sticker.transform.localPosition = new Vector3(sticker.transform.localPosition.x,sticker.transform.localPosition.y,2);
						}
						gameObj = hit.transform.gameObject;
						gameObj.transform.localPosition = new Vector3(gameObj.transform.localPosition.x,gameObj.transform.localPosition.y,1);
						selectedObj = gameObj;
					}
				
					// A single-finger drag moves the sticker in world space, clamped to ±2.5 on x
					// and y.
					if(Input.touchCount == 1){
					    float x = gameObj.transform.position.x; 
					    float y = gameObj.transform.position.y;
						
					    if(currentTouch.phase == TouchPhase.Moved)
					    {
					        x = Mathf.Clamp(x + (currentTouch.deltaPosition.x * Time.deltaTime * dragSpeed), -2.5f, 2.5f);
					        y = Mathf.Clamp(y + (currentTouch.deltaPosition.y * Time.deltaTime * dragSpeed), -2.5f, 2.5f);
					        gameObj.transform.position = new Vector3(x, y, gameObj.transform.position.z);
					    }
					}

					if(Input.touchCount == 2){
					    Touch currentTouch2 = Input.GetTouch(1);
					
						if (currentTouch2.phase == TouchPhase.Began) 
					    {
					        // The baseline is taken only on the frame the second finger lands.
					        // Later frames compare against it.
					        prevDistance = Vector2.Distance(currentTouch.position,currentTouch2.position); 
					    }
						
					    if(currentTouch.phase == TouchPhase.Moved || currentTouch2.phase == TouchPhase.Moved )
					    {
					    	
					    float nextDistance = Vector2.Distance(currentTouch.position,currentTouch2.position); 
					    // A pinch that widens by 50 px gives 5, which is then multiplied by deltaTime.
					    float deltaDistance = (nextDistance - prevDistance) * 0.1f;
							
					        // Widening grows y 1.6 times as fast as x and z. With deltaDistance 5
					        // and deltaTime 0.02, x grows by 0.1 and y by 0.16.
					        if(deltaDistance > 0f){
								
								gameObj.transform.localScale  += new Vector3(deltaDistance,deltaDistance * 1.6f,deltaDistance) * Time.deltaTime;
								
							   	if (gameObj.transform.localScale.x >= maxScale){
									gameObj.transform.localScale = new Vector3(maxScale, maxScale * 1.6f, maxScale);
								}
								// The baseline moves only when the distance changed, so an
								// unchanged pair of fingers adds no further scale.
								prevDistance = nextDistance;
					        }
					        else if(deltaDistance < 0f){
								
								// Narrowing shrinks by the same rule, with the x scale snapped at
								// minScale.
								gameObj.transform.localScale  += new Vector3(deltaDistance,deltaDistance * 1.6f,deltaDistance) * Time.deltaTime;
								
					        	if (gameObj.transform.localScale.x <= minScale){
									gameObj.transform.localScale = new Vector3(minScale, minScale * 1.6f, minScale);
								}
								
					        	prevDistance = nextDistance;
								
								//rotate
								Quaternion tempRotation = gameObj.transform.rotation;	
							   		DetectTouchMovement.Calculate();       // <-- Updates the class
							            if(Mathf.Abs(DetectTouchMovement.turnAngleDelta) > 0) {
											
											Vector3 rotationDeg = Vector3.zero;
											// The angle is negated here and again by the (-1)
											// below, so the net Euler z equals turnAngleDelta. A
											// delta of 3 adds +3 degrees about z on top of the
											// current rotation.
											rotationDeg.z = -DetectTouchMovement.turnAngleDelta;
											tempRotation *= Quaternion.Euler(rotationDeg * (-1));
							            }
							        gameObj.transform.rotation = tempRotation;
					        }
					    }
						
						// Lifting the first finger releases the grab, so the next touch raycasts
						// afresh.
						if(currentTouch.phase == TouchPhase.Ended){
					    	gameObj = null;
					    }
					}
					else{
						// With any count other than two, including the single-finger drag above,
						// the grab is cleared at the end of the frame. The next frame then
						// raycasts and reselects whatever is under the finger.
						gameObj = null;
					}
				}
			}
			else{
				// While the menu is open, touches scroll the sticker grid instead of moving
				// stickers.
				switch (currentTouch.phase)
				{
					case (TouchPhase.Began):
						startingPosition = currentTouch.position.x;
						isScrolling = false;
						switchPage = false;
						break;
					
					case (TouchPhase.Moved):
					
						switchPage = true;
						
						// The grid moves 7 times as far as the finger: a 10 px move shifts it 70
						// px, and menuBoundaries clamps the result next frame.
						xPosition += 7 * currentTouch.deltaPosition.x;
						
						isScrolling = true;
						
						//if swipe function works, change pageNum
						if(Mathf.Abs(currentTouch.deltaPosition.x) >= 8){
							currentPosition = currentTouch.position.x;
							if(startingPosition > currentPosition){
								if(pageNum != 2){
									pageNum++;
								}
							}
							else{
								if(pageNum != 1){
									pageNum--;
								}
							}
						}
					break;
					
					case (TouchPhase.Ended):
						// The same flick test is applied to the final delta at release.
						currentPosition = currentTouch.position.x;
						
						//if swipe function works, change pageNum
						if(Mathf.Abs(currentTouch.deltaPosition.x) >= 8){
							if(startingPosition > currentPosition){
								if(pageNum != 2){
									pageNum++;
								}
							}
							else{
								if(pageNum != 1){
									pageNum--;
								}
							}
						}
						
						// Since && binds tighter than ||, this asks for a slide unless the grid
						// rests exactly at its page's offset (0 for page 1, -Screen.width for page
						// 2).
						if(pageNum == 1 && xPosition != 0 || pageNum == 2 && xPosition != Screen.width * -1){
							switchPage = true;
						}
						else{
							switchPage = false;
						}
						
						isScrolling = false;
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Called several times per frame, once per GUI event, so each block here is drawn and
	/// hit-tested on every pass.
	/// </summary>
	void OnGUI () {
 		
		// This clears scale, so the file is scaled once; scaleDown clears it too, after one second.
		if (scale)
		{
			scale = false;
			EtceteraAndroid.scaleImageAtPath(Application.persistentDataPath + "/" + filename, 0.8f);	
			StartCoroutine(scaleDown());
		}
		
		// The share bar's five buttons sit at the toolbar's y of 90.6% and use the same width and
		// height ratio as the toolbar buttons.
		if(showSocialNetwork){
			////Social Network
			GUI.Box(new Rect(0,Screen.height*0.8925f,Screen.width,Screen.height * 8/10), string.Empty, bar);
			
			// Back closes the share bar and clears both hide flags, which brings the edit toolbar
			// back.
			if (GUI.Button(new Rect(Screen.width * 0.04f,Screen.height * 0.906f,button_width,button_height), string.Empty, back2)){
				savingImage = false;
				hideGUI = false;
				showSocialNetwork = false;
			}
			
			// Hands the saved PNG bytes to the next scene through PlayerPrefs "Bytes" as base64,
			// then loads the scene named "SocialNetwork".
			if (GUI.Button(new Rect(Screen.width * 0.23f,Screen.height * 0.906f,button_width,button_height), string.Empty, fb)){
				//Loading
					EtceteraAndroid.scaleImageAtPath(PlayerPrefs.GetString("screenShotPath"), 0.8f);
					PlayerPrefs.SetString("Bytes", System.Convert.ToBase64String(bytes));
					
					EtceteraAndroid.showProgressDialog("","Loading");
						//Facebook Button
						Application.LoadLevel("SocialNetwork");
			}
			// Follows the same path as the button before it, but loads the scene named "twitter".
			if (GUI.Button(new Rect(Screen.width * 0.42f,Screen.height * 0.906f,button_width,button_height), string.Empty, tw)){
				//Loading
					EtceteraAndroid.scaleImageAtPath(PlayerPrefs.GetString("screenShotPath"), 0.8f);
					PlayerPrefs.SetString("Bytes",System.Convert.ToBase64String(bytes));
					
					EtceteraAndroid.showProgressDialog("","Loading");
						//Twitter Button
						Application.LoadLevel("twitter");
			}
			// captureAndEmail runs up to its first yield here and sets pathToPhoto at the end of
			// the frame. mail waits two seconds before opening the composer with that path.
			if (GUI.Button(new Rect(Screen.width * 0.61f,Screen.height * 0.906f,button_width,button_height), string.Empty, email)){
				
				EtceteraAndroid.showProgressDialog("","Loading");
				StartCoroutine(captureAndEmail());
				
				scale = true;
				EtceteraAndroid.scaleImageAtPath(Application.persistentDataPath + "/" + filename, 0.8f);
                
				StartCoroutine(mail());
	
			}
			// Captures the screen without the share bar, saves it to the gallery, and reopens the
			// bar when done.
			if (GUI.Button(new Rect(Screen.width * 0.800f,Screen.height * 0.906f,button_width,button_height), string.Empty, cameraRoll)){
				
				StartCoroutine(showGUIandCapture());
				
			}
		}
		
		// Neither the menu nor the toolbar is drawn during a capture or while hideGUI is set.
		if(!savingImage && !hideGUI){
			
			if(showMenu){
				characterName = "Froggy";
				
				GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, photo);
				
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), Menu_BG);
				
				// The dark panel covers x 3%, y 18%, width 94% and height 65% of the screen,
				// framing the sticker grid.
				GUI.DrawTexture(new Rect(Screen.width*0.3f/10, Screen.height*1.8f/10, Screen.width*9.4f/10, Screen.height*6.5f/10), darkBG, ScaleMode.StretchToFill);
				
				GUI.Box(new Rect(0,0,Screen.width,Screen.height * 0.1f), string.Empty, topBar);
				
				// The three top buttons' click results are not read; only the first shows text.
				GUI.Button (new Rect (Screen.width*0.05f,Screen.height*0.12f,Screen.width*0.28f,Screen.width*0.28f*0.34f),characterName, TopButton1);
				
				GUI.Button (new Rect (Screen.width*0.37f,Screen.height*0.12f,Screen.width*0.28f,Screen.width*0.28f*0.34f),"", TopButton2);
				
				GUI.Button (new Rect (Screen.width*0.69f,Screen.height*0.12f,Screen.width*0.28f,Screen.width*0.28f*0.34f),"", TopButton3);
				
				// An invisible button over the top-left of the bar closes the menu.
				if (GUI.Button(new Rect(Screen.width * 0.025f, Screen.height * 0.01f, Screen.width * 0.3f, Screen.height * 0.08f), string.Empty, empty)){
					showMenu = false;
				}
				// bullet2 marks the current page and bullet1 the other.
				if(pageNum==1){
					GUI.DrawTexture(new Rect(Screen.width*4.23f/10,Screen.height*.78f,Screen.width*.04f,Screen.width*.04f), bullet2);
					GUI.DrawTexture(new Rect(Screen.width*5.23f/10,Screen.height*.78f,Screen.width*.04f,Screen.width*.04f), bullet1);
				}
				else{
					GUI.DrawTexture(new Rect(Screen.width*4.23f/10,Screen.height*.78f,Screen.width*.04f,Screen.width*.04f), bullet1);
					GUI.DrawTexture(new Rect(Screen.width*5.23f/10,Screen.height*.78f,Screen.width*.04f,Screen.width*.04f), bullet2);
				}
				
				// Each slot is offset by xPosition so the grid scrolls. A tap is ignored while
				// scrolling or sliding, so a swipe that ends on a button adds nothing.
				if (GUI.Button(new Rect(xPosition + firstMenuBut1X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker17)){
					if(!isScrolling && !switchPage){
						// Type 2 marks a full-screen frame, which attachSticker stretches over the
						// whole screen.
						if(toolbarSource == "i5"){
							attachSticker("Frame2_i5",2);
						}
						else{
							attachSticker("Frame2_iPad",2);
						}
					}
				}
				if (GUI.Button(new Rect(xPosition + firstMenuBut2X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker1)){
					if(!isScrolling && !switchPage){
						attachSticker("Sticker1",1);
					}	
				}
				if (GUI.Button(new Rect(xPosition + firstMenuBut3X,menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker2)){
					if(!isScrolling && !switchPage){
						attachSticker("Sticker2",1);
					}
				}
				
				if (GUI.Button(new Rect(xPosition + firstMenuBut1X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker3)){
					if(!isScrolling && !switchPage){
						attachSticker("Sticker3",1);
					}
				}
				if (GUI.Button(new Rect(xPosition + firstMenuBut2X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker4)){
					if(!isScrolling && !switchPage){
						attachSticker("Sticker4",1);
					}
				}
				if (GUI.Button(new Rect(xPosition + firstMenuBut3X,menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker5)){
					if(!isScrolling && !switchPage){
						attachSticker("Sticker5",1);
					}
				}
				
				if (GUI.Button(new Rect(xPosition + firstMenuBut1X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker6)){
					if(!isScrolling && !switchPage){
						attachSticker("Sticker6",1);
					}
				}
				if (GUI.Button(new Rect(xPosition + firstMenuBut2X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker7)){
					if(!isScrolling && !switchPage){
						attachSticker("Sticker7",1);
					}
				}
				if (GUI.Button(new Rect(xPosition + firstMenuBut3X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker8)){
					if(!isScrolling && !switchPage){
						attachSticker("Sticker8",1);
					}
				}
				
				// Page 2 holds real stickers only when unlocked. Otherwise the same nine slots
				// draw Locked and open the scanner scene.
				if(unlocked){
					if (GUI.Button(new Rect(xPosition + secondMenuBut1X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker18)){
						if(!isScrolling && !switchPage){
							if(toolbarSource == "i5"){
								attachSticker("Frame1_i5",2);
							}
							else{
								attachSticker("Frame1_iPad",2);
							}
						}
					}
					if (GUI.Button(new Rect(xPosition + secondMenuBut2X,menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker9)){
						if(!isScrolling && !switchPage){
							attachSticker("Sticker9",1);
						}
					}
					if (GUI.Button(new Rect(xPosition + secondMenuBut3X,menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker10)){
						if(!isScrolling && !switchPage){
							attachSticker("Sticker10",1);
						}
					}
					
					if (GUI.Button(new Rect(xPosition + secondMenuBut1X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker11)){
						if(!isScrolling && !switchPage){
							attachSticker("Sticker11",1);
						}
					}
					if (GUI.Button(new Rect(xPosition + secondMenuBut2X,menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker12)){
						if(!isScrolling && !switchPage){
							attachSticker("Sticker12",1);
						}
					}
					if (GUI.Button(new Rect(xPosition + secondMenuBut3X,menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker13)){
						if(!isScrolling && !switchPage){
							attachSticker("Sticker13",1);
						}
					}
					
					if (GUI.Button(new Rect(xPosition + secondMenuBut1X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker14)){
						if(!isScrolling && !switchPage){
							attachSticker("Sticker14",1);
						}
					}
					if (GUI.Button(new Rect(xPosition + secondMenuBut2X,menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker15)){
						if(!isScrolling && !switchPage){
							attachSticker("Sticker15",1);
						}
					}
					if (GUI.Button(new Rect(xPosition + secondMenuBut3X,menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker16)){
						if(!isScrolling && !switchPage){
							attachSticker("Sticker16",1);
						}
					}
				}
				else{
					
					// Every locked slot behaves the same way: it logs its own number, loads
					// AR_Scene and shows the "Loading Card Scanner" dialog.
					if (GUI.Button(new Rect(xPosition + secondMenuBut1X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Locked)){
						if(!isScrolling && !switchPage){
							Debug.Log("Pressed1!");
							
							//send to AR scene
							Application.LoadLevel("AR_Scene");
							EtceteraAndroid.showProgressDialog("","Loading Card Scanner");
						}
					}
					if (GUI.Button(new Rect(xPosition + secondMenuBut2X,menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Locked)){
						if(!isScrolling && !switchPage){
							Debug.Log("Pressed2!");
							
							//send to AR scene
							Application.LoadLevel("AR_Scene");
							EtceteraAndroid.showProgressDialog("","Loading Card Scanner");
						}
					}
					if (GUI.Button(new Rect(xPosition + secondMenuBut3X,menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Locked)){
						if(!isScrolling && !switchPage){
							Debug.Log("Pressed3!");
							
							//send to AR scene
							Application.LoadLevel("AR_Scene");
							EtceteraAndroid.showProgressDialog("","Loading Card Scanner");
						}
					}
					
					if (GUI.Button(new Rect(xPosition + secondMenuBut1X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Locked)){
						if(!isScrolling && !switchPage){
							Debug.Log("Pressed4!");
							
							//send to AR scene
							Application.LoadLevel("AR_Scene");
							EtceteraAndroid.showProgressDialog("","Loading Card Scanner");
						}
					}
					if (GUI.Button(new Rect(xPosition + secondMenuBut2X,menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Locked)){
						if(!isScrolling && !switchPage){
							Debug.Log("Pressed5!");
							
							//send to AR scene
							Application.LoadLevel("AR_Scene");
							EtceteraAndroid.showProgressDialog("","Loading Card Scanner");
						}
					}
					if (GUI.Button(new Rect(xPosition + secondMenuBut3X,menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Locked)){
						if(!isScrolling && !switchPage){
							Debug.Log("Pressed6!");
							
							//send to AR scene
							Application.LoadLevel("AR_Scene");
							EtceteraAndroid.showProgressDialog("","Loading Card Scanner");
						}
					}
					
					if (GUI.Button(new Rect(xPosition + secondMenuBut1X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Locked)){
						if(!isScrolling && !switchPage){
							Debug.Log("Pressed7!");
							
							//send to AR scene
							Application.LoadLevel("AR_Scene");
							EtceteraAndroid.showProgressDialog("","Loading Card Scanner");
						}
					}
					if (GUI.Button(new Rect(xPosition + secondMenuBut2X,menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Locked)){
						if(!isScrolling && !switchPage){
							Debug.Log("Pressed8!");
							
							//send to AR scene
							Application.LoadLevel("AR_Scene");
							EtceteraAndroid.showProgressDialog("","Loading Card Scanner");
						}
					}
					if (GUI.Button(new Rect(xPosition + secondMenuBut3X,menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Locked)){
						if(!isScrolling && !switchPage){
							Debug.Log("Pressed9!");
							
							//send to AR scene
							Application.LoadLevel("AR_Scene");
							EtceteraAndroid.showProgressDialog("","Loading Card Scanner");
						}
					}
				}
			}
			else{
				// The toolbar view, drawn from the tweened rects so it follows toggleToolbar's
				// slide.
				GUI.Box(toolBarRect.rect, string.Empty, toolBar);
				
				// The arrow area is an invisible button that slides the toolbar away or back.
				if (GUI.Button(arrowRect.rect, string.Empty, empty)){
					if(!showMenu){
						toggleToolbar();
					}
				}
				if (GUI.Button(buttonRect1.rect, string.Empty, back2)){
					// A tween on arrowRect stands for the whole toolbar, since toggleToolbar
					// starts all seven with the same one-second duration. Buttons are ignored
					// while it moves.
					if(!showMenu && !LeanTween.isTweening(arrowRect)){
						if(imageSaved){
							GameObject[] allStickers = GameObject.FindGameObjectsWithTag("Stickers");
							foreach(GameObject stickers in allStickers){
							     Destroy(stickers);
							}
							Application.LoadLevel("Menu_Scene");
						}
						// An unsaved edit asks first. The answer arrives later in
						// alertButtonClicked, which acts only because fromButton is "back".
						if(!imageSaved){
							PlayerPrefs.SetString("fromButton", "back");
							EtceteraAndroid.showAlert(string.Empty, "Back to Menu without saving your image?", "Yes", "Not Now");
						}
					}
				}
				if (GUI.Button(buttonRect2.rect, string.Empty, menu_style)){
					if(!showMenu && !LeanTween.isTweening(arrowRect)){
						// Slides the toolbar away before the menu opens over it.
						toggleToolbar();
						showMenu = true;
					}
				}
				if (GUI.Button(buttonRect3.rect, string.Empty, reset_style)){
					if(!showMenu && !LeanTween.isTweening(arrowRect)){
						// Reset destroys every object tagged "Stickers", leaving the photo.
						GameObject[] allStickers = GameObject.FindGameObjectsWithTag("Stickers");
					    foreach(GameObject stickers in allStickers){
					         Destroy(stickers);
					    }
					}
				}
				if (GUI.Button(buttonRect4.rect, string.Empty, delete_style)){
					if(!showMenu && !LeanTween.isTweening(arrowRect)){
						// Deletes the last sticker grabbed, even if it is no longer held.
						Destroy(selectedObj);
					}
				}
				if (GUI.Button(buttonRect5.rect, string.Empty, save_style)){
					if(!showMenu && !LeanTween.isTweening(arrowRect)){
						// The flags are set before the path check, so the GUI stays hidden on both
						// outcomes.
						savingImage = true;
						hideGUI = true;
						showMenu = false;
						if (imagePath == null){
							EtceteraAndroid.showAlert("Load Photo Texture Error", "You have to choose a photo before loading", "OK");			
							return;
						}
						//load Etcetera android
						EtceteraAndroid.showProgressDialog("","Saving Image");
						// SavePhoto captures the frame, stores the PNG, and then opens the share
						// bar.
						StartCoroutine(SavePhoto());

						
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Keeps the grid between page 1 (0) and page 2 (-Screen.width) after swipes have pushed it
	/// past either end.
	/// </summary>
	void menuBoundaries(){
		if(xPosition > 0){
			xPosition = 0;
		}
		
		if(xPosition < Screen.width * -1){
			xPosition = Screen.width * -1;
		}
	}
	
	/// <summary>
	/// With a target page set it slides toward it. When the target equals currentPage, it snaps to
	/// the nearer page at the half-width mark: at width 1000, -400 slides back to 0 and -600 slides
	/// on to -1000. Exactly -500 matches neither branch, so the grid stays where it is.
	/// </summary>
	void menuSwitchPage(){
		if(switchPage){
			if(currentPage < pageNum){
				if(xPosition > Screen.width * -1){
					xPosition -= switchSpeed;
					if(xPosition <= Screen.width * -1){
						xPosition = Screen.width * -1;
						currentPage = pageNum;
						switchPage = false;
						
						// Reaching a locked page 2 explains how to unlock. fromButton "unlock"
						// makes alertButtonClicked ignore this alert's button.
						if(!unlocked){
							PlayerPrefs.SetString("fromButton", "unlock");
							EtceteraAndroid.showAlert(string.Empty, "To unlock the extra stickers, press on the locked stickers to start up the Card Scanner.", "OK");
						}
					}
				}
			}
			else if(currentPage > pageNum){
				if(xPosition < 0){
					xPosition += switchSpeed;
					if(xPosition >= 0){
						xPosition = 0;
						currentPage = pageNum;
						switchPage = false;
					}
				}
			}
			else if(pageNum == 1){
				if(xPosition > Screen.width/2 * -1){
					if(xPosition < 0){
						xPosition += switchSpeed;
						if(xPosition >= 0){
							xPosition = 0;
							currentPage = pageNum;
							switchPage = false;
						}
					}
					else if(xPosition == 0){
						switchPage = false;
					}
				}
				else if(xPosition < Screen.width/2 * -1 && xPosition > Screen.width * -1){
					xPosition -= switchSpeed;
					if(xPosition <= Screen.width * -1){
						xPosition = Screen.width * -1;
						// Passing the half-width mark on page 1 commits the move to page 2.
						pageNum = 2;
						currentPage = pageNum;
						switchPage = false;
					}
				}
			}
			else if(pageNum == 2){
				if(xPosition > Screen.width/2 * -1){
					if(xPosition < 0){
						xPosition += switchSpeed;
						if(xPosition >= 0){
							xPosition = 0;
							// On page 2, a grid dragged back past halfway commits to page 1.
							pageNum = 1;
							currentPage = pageNum;
							switchPage = false;
						}
					}
				}
				else if(xPosition < Screen.width/2 * -1){
					if(xPosition > Screen.width * -1){
						xPosition -= switchSpeed;
						if(xPosition <= Screen.width * -1){
							xPosition = Screen.width * -1;
							currentPage = pageNum;
							switchPage = false;
						}
					}
					else if(xPosition == Screen.width * -1){
						switchPage = false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Closes the menu, marks the edit unsaved, and instantiates the prefab named
	/// Prefabs/&lt;sticker&gt; from Resources.
	/// </summary>
	void attachSticker(string sticker, int type){
		showMenu = false;
		imageSaved = false;
		GameObject sticker_Ref = Instantiate(Resources.Load("Prefabs/"+sticker)) as GameObject;
		
		// Frames are stretched over the whole screen through their GUITexture inset, whereas
		// ordinary stickers keep their prefab size.
		if(type == 2){
			sticker_Ref.guiTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		}
	}
	
	/// <summary>
	/// Slides the bar off the bottom by scaling each y. Buttons at 0.906H move to about 1.04H, and
	/// the bar at 0.855H moves to about 0.966H. The return trip goes to the recorded home
	/// positions, and any call while the arrow is tweening does nothing.
	/// </summary>
	void toggleToolbar(){
		if(toolbarState){
			if(!LeanTween.isTweening(arrowRect)){
				LeanTween.move(arrowRect, new Vector2(arrowRect.rect.x, arrowRect.rect.y * 1.15f), 1.0f, new object[]{"ease", LeanTweenType.easeOutExpo});
				
				LeanTween.move(toolBarRect, new Vector2(toolBarRect.rect.x, toolBarRect.rect.y * 1.13f), 1.0f, new object[]{"ease", LeanTweenType.easeOutExpo});
				LeanTween.move(buttonRect1, new Vector2(buttonRect1.rect.x, buttonRect1.rect.y * 1.15f), 1.0f, new object[]{"ease", LeanTweenType.easeOutExpo});
				LeanTween.move(buttonRect2, new Vector2(buttonRect2.rect.x, buttonRect2.rect.y * 1.15f), 1.0f, new object[]{"ease", LeanTweenType.easeOutExpo});
				LeanTween.move(buttonRect3, new Vector2(buttonRect3.rect.x, buttonRect3.rect.y * 1.15f), 1.0f, new object[]{"ease", LeanTweenType.easeOutExpo});
				LeanTween.move(buttonRect4, new Vector2(buttonRect4.rect.x, buttonRect4.rect.y * 1.15f), 1.0f, new object[]{"ease", LeanTweenType.easeOutExpo});
				LeanTween.move(buttonRect5, new Vector2(buttonRect5.rect.x, buttonRect5.rect.y * 1.15f), 1.0f, new object[]{"ease", LeanTweenType.easeOutExpo});
				toolbarState = false;
			}
		}
		else if(!toolbarState && !LeanTween.isTweening(arrowRect)){
			LeanTween.move(arrowRect, arrowOrig, 1f, new object[]{"ease", LeanTweenType.easeOutExpo});
			LeanTween.move(toolBarRect, toolBarOrig, 1f, new object[]{"ease", LeanTweenType.easeOutExpo});
			LeanTween.move(buttonRect1, button1Orig, 1f, new object[]{"ease", LeanTweenType.easeOutExpo});
			LeanTween.move(buttonRect2, button2Orig, 1f, new object[]{"ease", LeanTweenType.easeOutExpo});
			LeanTween.move(buttonRect3, button3Orig, 1f, new object[]{"ease", LeanTweenType.easeOutExpo});
			LeanTween.move(buttonRect4, button4Orig, 1f, new object[]{"ease", LeanTweenType.easeOutExpo});
			LeanTween.move(buttonRect5, button5Orig, 1f, new object[]{"ease", LeanTweenType.easeOutExpo});
			toolbarState = true;
		}
	}
	
	/// <summary>
	/// Plugin callback for the photo and album choosers. It closes the dialog and shows the
	/// returned texture in the preview.
	/// </summary>
	public void textureLoaded( string imagePath, Texture2D texture ){
		EtceteraAndroid.hideProgressDialog();
		photoPreviewer.guiTexture.texture = texture;
	}
	
	
    //Failed
    public void textureLoadFailed( string error ){
		PlayerPrefs.SetString("fromButton", "error");
		EtceteraAndroid.showAlert("Error Loading Texture.  Did you choose a photo first?", error, "OK");
        Debug.Log("textureLoadFailed: " + error);
    }
	
	    //Load Photo
    void OnEnable(){
        // Listen to the photo chooser events
        EtceteraAndroidManager.albumChooserSucceededEvent += textureLoaded;
        // Both chooser events go to the same handler. Each subscription is removed in OnDisable.
        EtceteraAndroidManager.photoChooserSucceededEvent += textureLoaded;
        EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClicked;
    }
	
	// Yes on the "Back to Menu without saving" alert does what back does for a saved picture.
	public void alertButtonClicked( string positiveButton ){
		// Only "Yes" answered while fromButton is "back" acts. Answers to the "sticker", "unlock",
		// "error" and "capture" alerts fall through.
		if(positiveButton == "Yes" && PlayerPrefs.GetString("fromButton") == "back"){
			GameObject[] allStickers = GameObject.FindGameObjectsWithTag("Stickers");
			foreach(GameObject stickers in allStickers){
			     Destroy(stickers);
			}
			Application.LoadLevel("Menu_Scene");
		}
	}
	
	
	
	/// <summary>
	/// Waits for the end of the frame so ReadPixels copies the fully rendered screen, photo and
	/// stickers included.
	/// </summary>
	IEnumerator SavePhoto(){
		yield return new WaitForEndOfFrame();
		
		// A full-screen RGB24 texture with mipmaps, read at the origin, encoded to PNG, and
		// destroyed once the bytes exist.
		Texture2D texture = new Texture2D(Screen.width,Screen.height, TextureFormat.RGB24, true);
		texture.ReadPixels(new Rect(0, 0, Screen.width,Screen.height), 0,0);
		texture.Apply();
		
		bytes = texture.EncodeToPNG();
		Destroy(texture);
		// The path uses "/../", which places the file in the parent of persistentDataPath. It is
		// stored under "screenShotPath" for the share buttons to scale.
		screenShotPath = Application.persistentDataPath + "/../ScreenShotPath.png";
		
		PlayerPrefs.SetString("screenShotPath", screenShotPath); 
		
		System.IO.File.WriteAllBytes(screenShotPath, bytes);
		
		// Holds the progress dialog for half a second after the write before showing the share
		// bar.
		yield return new WaitForSeconds(0.5f);
	
		
		EtceteraAndroid.hideProgressDialog();
		
		showSocialNetwork = true;
		savingImage = false;
		
		// hideGUI turns true again after two seconds if the share bar is still up, which keeps the
		// edit toolbar hidden while it is shown.
		yield return new WaitForSeconds(2f);
		if(showSocialNetwork){
			hideGUI = true;
		}
	}

	/// <summary>
	/// Hides the share bar first and waits for the end of the frame, so the capture excludes it.
	/// </summary>
	IEnumerator captureAndEmail () {
		
		showSocialNetwork = false;
		yield return new WaitForEndOfFrame();
		
		
		Edit_Script.ScreenShotNumber++;
		// The counter is bumped before the name is built: a stored 4 gives a file ending in 5.png,
		// under persistentDataPath.
		filename = "LawakCamera" + Edit_Script.ScreenShotNumber + ".png";
		pathToPhoto = Application.persistentDataPath + "/" + filename;
		
		PlayerPrefs.SetString("filename", pathToPhoto);
		
		Application.CaptureScreenshot(filename);
		// CaptureScreenshot writes the file later, so the gallery gets it once it exists.
		while(!System.IO.File.Exists(pathToPhoto)){
			yield return null;
		}
		// Saves to the gallery only after the polling loop sees the file, then closes the dialog
		// opened by the email button.
		EtceteraAndroid.saveImageToGallery(Application.persistentDataPath + "/" + filename, filename);
		
		EtceteraAndroid.hideProgressDialog();
		
	}
	
	IEnumerator mail () {
		// The two-second wait gives captureAndEmail time to set pathToPhoto before it is attached.
		yield return new WaitForSeconds(2f);
		EtceteraAndroid.showEmailComposer( "somebody@mail.example", "Subject", "click <a href='http://www.comicsite.example'>here</a> to visit ComicSite", true, pathToPhoto );
		yield return 0;
        // One frame after the composer opens, calls showGUI on this GameObject's components and
        // shows the edit GUI again.
        SendMessage("showGUI", true);
		hideGUI = false;
    }
	
	/// <summary>
	/// Mirrors captureAndEmail, but polls pathToPhoto itself and saves from that path.
	/// </summary>
	IEnumerator showGUIandCapture () {
		showSocialNetwork = false;
		yield return new WaitForEndOfFrame();
		
		Edit_Script.ScreenShotNumber++;
		filename = "LawakCamera" + Edit_Script.ScreenShotNumber + ".png";
		pathToPhoto = Application.persistentDataPath + "/" + filename;
		
		PlayerPrefs.SetString("filename", pathToPhoto);
		
		Application.CaptureScreenshot(filename);
		while(!System.IO.File.Exists(pathToPhoto)){
			yield return null;
		}
		EtceteraAndroid.saveImageToGallery(pathToPhoto, filename);
	
		yield return new WaitForSeconds(1f);
		// savingImage keeps the menu and toolbar hidden while the share bar returns. imageSaved
		// lets the back button leave without asking.
		savingImage = true;
		hideGUI = false;
		showMenu = false;
		showSocialNetwork = true;
		// fromButton "capture" makes alertButtonClicked ignore the success alert's button.
		PlayerPrefs.SetString("fromButton", "capture");
		EtceteraAndroid.showAlert("Success", "Your image have been saved into gallery", "OK");
		imageSaved = true;
	}
	
	void OnDisable(){
        // Remove all event handlers
        EtceteraAndroidManager.albumChooserSucceededEvent -= textureLoaded;
        // Unsubscribing mirrors OnEnable, so the static plugin events stop calling this component
        // once it is disabled or its scene is unloaded.
        EtceteraAndroidManager.photoChooserSucceededEvent -= textureLoaded;
        EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClicked;
    }
}
