/*
 * Lets the user place sticker prefabs over a chosen photo, move, pinch-scale and turn them, then
 * save the composed screen and share it or copy it to the gallery. Start sizes the layout from the
 * screen, loads the GUI textures and shows the photo whose path is stored under "imagePathway" on
 * a full-screen previewer; Loading then picks the character whose sticker sheet reloadSticker
 * loads into the eighteen menu styles. Each frame, Update handles the first touch: over the photo
 * it drags or resizes the object hit by a ray, and inside the menu it swipes between two pages
 * whose offset xPosition is clamped by menuBoundaries and eased by menuSwitchPage. OnGUI draws
 * either the three-tab sticker menu or a toolbar animated by LeanTween, and after SavePhoto it
 * shows a share bar whose buttons load other scenes, send email or save to the gallery. Many
 * values pass to and from other scenes through PlayerPrefs keys.
 */
#pragma warning disable 618
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class Edit_Script : MonoBehaviour {
    /// <summary>
    /// Backed by the PlayerPrefs int "screenShotNumber", so the count survives restarts. GetInt
    /// returns 0 for a missing key, and the capture coroutines apply ++ before building a name, so
    /// the first file is numbered 1. The ++ on this property is a get followed by a set, which
    /// writes the new value back to PlayerPrefs at once.
    /// </summary>
    public static int ScreenShotNumber {
        get
        {
            return PlayerPrefs.GetInt("screenShotNumber"); 
        }
        set
        {
            PlayerPrefs.SetInt("screenShotNumber", value);  
        }
    }
    /// <summary>
    /// Decides whether the second menu page shows stickers 10 to 18 or lock buttons. Start seeds it
    /// from the "unlocked" pref, but checkLock runs at the top of every Update and overwrites it
    /// from the flag of the current characterName.
    /// </summary>
    public bool unlocked = false;
    /// <summary>
    /// Cleared in Awake, Start and attachSticker, and set to true by showGUIandCapture once a copy
    /// has gone to the gallery.
    /// </summary>
    public bool imageSaved = false;
    /// <summary>
    /// OnGUI draws the menu and toolbar only while both this and savingImage are false. The save
    /// button sets both so the captured frame holds only the photo and stickers.
    /// </summary>
    public bool hideGUI = false;
    public bool savingImage = false;
    public GUIStyle empty;
    public GUIStyle toolBar;
    /// <summary>
    /// Folder name inside the path of the topBar texture. Start sets it only in portrait, before
    /// loadTextures builds the path; in landscape the inspector value is used.
    /// </summary>
    public string toolbarSource;
    public GUIStyle topBar;
    public GUIStyle arrow;
    public GUIStyle photo;
    public GUIStyle back;
    public GUIStyle item;
    public GUIStyle delete;
    public GUIStyle reset;
    public GUIStyle save;
    public GUIStyle cancel;
    /// <summary>
    /// These three textures are replaced by loadTextures, so inspector values only matter if those
    /// resources are missing.
    /// </summary>
    public Texture2D Menu_BG;
    /// <summary>
    /// Page dots under the grid: bullet2 marks the current page and bullet1 the other one.
    /// </summary>
    public Texture2D bullet1;
    public Texture2D bullet2;
    /// <summary>
    /// Backgrounds for the grid buttons. Styles 1 to 9 fill page one and 10 to 18 fill page two.
    /// reloadSticker fills them from the folder named by characterName, so the same styles show a
    /// different sheet after each character or tab switch.
    /// </summary>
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
    /// Drawn in place of each page-two sticker while unlocked is false. Pressing one opens the
    /// scanner scene.
    /// </summary>
    public GUIStyle Locked;
    /// <summary>
    /// Swipe start x, taken in the Began phase, compared with currentPosition to choose the paging
    /// direction.
    /// </summary>
    public float startingPosition;
    public float currentPosition;
    public string fileName;
    /// <summary>
    /// Drag gain. A finger move of 100 px in a frame of 1/60 s moves the object 100 × 0.0167 × 0.5
    /// ≈ 0.83 world units, before the clamp to ±2.5.
    /// </summary>
    private float dragSpeed = 0.5f;
    /// <summary>
    /// Limits on the local z scale in the pinch code. x and y follow z through the per-axis
    /// factors, so only z is compared with these limits.
    /// </summary>
    private float minScale = 1f;
    private float maxScale = 3f;
    /// <summary>
    /// The object under the finger for the current gesture, or null between picks. A non-null value
    /// skips the new raycast pick, so the same object stays grabbed.
    /// </summary>
    private GameObject gameObj;
    /// <summary>
    /// The last object picked by touch. It survives after gameObj is cleared, and the delete button
    /// destroys it for non-Effectz tabs.
    /// </summary>
    private GameObject selectedObj;
    private GameObject photoPreviewer;
    /// <summary>
    /// Result of the latest raycast, kept as a field because Physics.Raycast fills it through an
    /// out parameter.
    /// </summary>
    private RaycastHit hit;
    /// <summary>
    /// Finger distance in pixels at the last pinch step that was applied. It is reset when the
    /// second finger touches down.
    /// </summary>
    private float prevDistance = 0;
    public string imagePath;
    /// <summary>
    /// Toolbar and menu layout values. Start sets them only in the portrait branch; otherwise they
    /// keep their default of zero.
    /// </summary>
    float buttonWidth;
    float buttonHeight;
    float buttonY;
    float arrowY;
    float arrowHeight;
    /// <summary>
    /// True while the toolbar sits at its home position. toggleToolbar flips it once a collapse or
    /// restore tween has been started.
    /// </summary>
    bool toolbarState;
    /// <summary>
    /// When true, OnGUI draws the sticker menu instead of the toolbar, and Update treats touches as
    /// menu swipes instead of sticker gestures.
    /// </summary>
    bool showMenu;
    /// <summary>
    /// LeanTween animates the rect inside each LTRect. OnGUI reads .rect every pass, so the buttons
    /// drawn with these rects follow the tween as it runs.
    /// </summary>
    LTRect buttonRect1;
    LTRect buttonRect2;
    LTRect buttonRect3;
    LTRect buttonRect4;
    LTRect buttonRect5;
    LTRect toolBarRect;
    LTRect arrowRect;
    /// <summary>
    /// Home positions captured in initiateLeanTween right after the rects are built. toggleToolbar
    /// tweens back to these exact points instead of dividing by the collapse factors.
    /// </summary>
    Vector2 button1Orig;
    Vector2 button2Orig;
    Vector2 button3Orig;
    Vector2 button4Orig;
    Vector2 button5Orig;
    Vector2 toolBarOrig;
    Vector2 arrowOrig;
    /// <summary>
    /// Target menu page, 1 or 2. Swipes, the tab buttons and the fromAR path change it, and
    /// menuSwitchPage slides xPosition until currentPage equals it.
    /// </summary>
    int pageNum;
    /// <summary>
    /// Horizontal offset added to the x of every grid button. 0 shows page one, and -Screen.width
    /// shows page two, because each page-two column sits exactly one screen width right of its
    /// page-one column.
    /// </summary>
    float xPosition;
    float menuButtonWidth;
    float menuButtonHeight;
    /// <summary>
    /// Column x positions. For a 720-wide screen firstMenuBut1X is 43.2 and secondMenuBut1X is
    /// 763.2; with xPosition at -720 the second lands at 43.2, in the first one's place.
    /// </summary>
    float firstMenuBut1X;
    float firstMenuBut2X;
    float firstMenuBut3X;
    float secondMenuBut1X;
    float secondMenuBut2X;
    float secondMenuBut3X;
    float menuButY1;
    float menuButY2;
    float menuButY3;
    /// <summary>
    /// isScrolling is true while a finger is moving on the menu. switchPage is true while a page
    /// slide is pending. Every sticker button checks both and ignores the click if either is set,
    /// so a swipe that starts on a button does not add a sticker.
    /// </summary>
    bool isScrolling;
    bool switchPage;
    /// <summary>
    /// The page the menu last settled on. It differs from pageNum only while a slide is under way.
    /// </summary>
    int currentPage;
    /// <summary>
    /// Pixels that xPosition moves per frame during a slide. It is computed once in Start from that
    /// frame's deltaTime and then stays fixed.
    /// </summary>
    float switchSpeed;

    /// <summary>
    /// Fills the GUIStyle backgrounds and textures from Resources. A missing path makes
    /// Resources.Load return null, so the style draws with no background and nothing fails. It must
    /// run after toolbarSource is set, because the topBar path is built from it.
    /// </summary>
    void loadTextures()
    {
        // greenBar and the style bar load the same texture. greenBar is drawn under the character
        // row of the menu, and bar backs the share bar.
        greenBar = Resources.Load("Buttons/bar") as Texture2D;
        fb.normal.background = Resources.Load("Buttons/FBbutton") as Texture2D;
        tw.normal.background = Resources.Load("Buttons/twitterbutton") as Texture2D;
        email.normal.background = Resources.Load("Buttons/emailbutton") as Texture2D;
        cameraRoll.normal.background = Resources.Load("Buttons/gallery") as Texture2D;
        exit.normal.background = Resources.Load("Buttons/arrow") as Texture2D;
        bar.normal.background = Resources.Load("Buttons/bar") as Texture2D;
        back2.normal.background = Resources.Load("Buttons/back") as Texture2D;
        // The only path here that depends on runtime state: it uses whatever toolbarSource holds
        // at the moment of the call.
        topBar.normal.background = Resources.Load("Images/Menu/" + toolbarSource + "/LK_Cancel") as Texture2D;
        toolBar.normal.background = Resources.Load("Buttons/itemBar") as Texture2D;
        arrow.normal.background = Resources.Load("Images/PhotoButtons/arrow") as Texture2D;
        delete_style.normal.background = Resources.Load("Buttons/delete") as Texture2D;
        reset_style.normal.background = Resources.Load("Buttons/reset") as Texture2D;
        save_style.normal.background = Resources.Load("Buttons/save") as Texture2D;
        menu_style.normal.background = Resources.Load("Buttons/item") as Texture2D;
        cancel.normal.background = Resources.Load("Images/PhotoButtons/cancel") as Texture2D;
        delete.normal.background = Resources.Load("Images/PhotoButtons/delete") as Texture2D;
        // These overwrite the public texture fields, so the menu background and page dots always
        // come from this resource folder.
        Menu_BG = Resources.Load("Images/Menu/Android/itemBG") as Texture2D;
        bullet1 = Resources.Load("Images/Menu/Android/page01") as Texture2D;
        bullet2 = Resources.Load("Images/Menu/Android/page02") as Texture2D;
        darkBG = Resources.Load("Images/Menu/Android/DarkgreenBG") as Texture2D;
        // Starting tab colors: the first tab gets the highlighted bubble and the other two the
        // plain one, matching the text colors Start sets.
        TopButton1.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
        TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
        TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
        // Backgrounds for the six character buttons along the bottom of the menu, shown on every
        // tab.
        froggy.normal.background = Resources.Load("Images/L.K Camera head/froggy head btn") as Texture2D;
        aditas.normal.background = Resources.Load("Images/L.K Camera head/aditas head btn") as Texture2D;
        bepop.normal.background = Resources.Load("Images/L.K Camera head/bepop head btn") as Texture2D;
        vanness.normal.background = Resources.Load("Images/L.K Camera head/vanness head btn") as Texture2D;
        xena.normal.background = Resources.Load("Images/L.K Camera head/xena head btn") as Texture2D;
        zero.normal.background = Resources.Load("Images/L.K Camera head/zero head btn") as Texture2D;
    }
	public string characterName;
	public string screenShotPath;
    public string pathToPhoto;
    public bool scale = false;
    /// <summary>
    /// Applies the character chosen by another scene through the "FromCharacter" pref. Each of the
    /// six known names sets characterName and starts reloadSticker. A missing or empty pref is
    /// replaced by the first name, and the method calls itself once; the second pass matches that
    /// name. Any other value leaves characterName as it was and loads no stickers. Loading calls
    /// this one frame after Start.
    /// </summary>
    void switchCharacter_afterScan() {
        if (PlayerPrefs.GetString("FromCharacter") == "Froggy") {
            characterName = "Froggy";
            StartCoroutine(reloadSticker());
        } else if (PlayerPrefs.GetString("FromCharacter") == "Aditas") {
            characterName = "Aditas";
            StartCoroutine(reloadSticker());
        } else if (PlayerPrefs.GetString("FromCharacter") == "Bepop") {
            characterName = "Bepop";
            StartCoroutine(reloadSticker());
        } else if (PlayerPrefs.GetString("FromCharacter") == "Vanness") {
            characterName = "Vanness";
            StartCoroutine(reloadSticker());
        } else if (PlayerPrefs.GetString("FromCharacter") == "Xena") {
            characterName = "Xena";
            StartCoroutine(reloadSticker());
        } else if (PlayerPrefs.GetString("FromCharacter") == "Zero") {
            characterName = "Zero";
            StartCoroutine(reloadSticker());
        } else if (string.IsNullOrEmpty(PlayerPrefs.GetString("FromCharacter"))) {
            PlayerPrefs.SetString("FromCharacter", "Froggy");
            characterName = "Froggy";
            switchCharacter_afterScan();
        }
        // Keeps the first tab's label in step with the character, whatever branch ran.
        button1_name = characterName;
    }
    public bool unlock_Froggy, unlock_Aditas, unlock_Bepop, unlock_Vanness, unlock_Xena, unlock_Zero;
    /// <summary>
    /// Each character has its own "Unlock_&lt;name&gt;" pref. unlocked is true only when the flag
    /// of the current characterName is 1. For example, with Unlock_Bepop = 1 and characterName
    /// "Xena", it becomes false. The tab names "Effectz" and "Greetz" match no branch and always
    /// give false. Update calls this every frame, so it overrides the value Start read from
    /// "unlocked".
    /// </summary>
    private void checkLock() {
        if (PlayerPrefs.GetInt("Unlock_Froggy") == 1 && characterName == "Froggy") {
            unlocked = true;
        } else if (PlayerPrefs.GetInt("Unlock_Aditas") == 1 && characterName == "Aditas") {
            unlocked = true;
        } else if (PlayerPrefs.GetInt("Unlock_Bepop") == 1 && characterName == "Bepop") {
            unlocked = true;
        } else if (PlayerPrefs.GetInt("Unlock_Vanness") == 1 && characterName == "Vanness") {
            unlocked = true;
        } else if (PlayerPrefs.GetInt("Unlock_Xena") == 1 && characterName == "Xena") {
            unlocked = true;
        } else if (PlayerPrefs.GetInt("Unlock_Zero") == 1 && characterName == "Zero") {
            unlocked = true;
        } else {
            unlocked = false;
        }
    }
    /// <summary>
    /// Runs after the first frame has gone by, then hides any open progress dialog and selects the
    /// saved character. reloadSticker, started from there, opens its own dialog and closes it a
    /// frame later.
    /// </summary>
    IEnumerator Loading() {
        yield return 0;
        EtceteraAndroid.hideProgressDialog();
        switchCharacter_afterScan();
    }
    /// <summary>
    /// Both chooser events end in textureLoaded. The handlers are removed in OnDisable so the
    /// library's static events do not keep calling a disabled or destroyed component. textureLoaded
    /// uses photoPreviewer, which Start creates.
    /// </summary>
    void OnEnable() {
        // listen for photo events
        EtceteraAndroidManager.albumChooserSucceededEvent += textureLoaded;
        EtceteraAndroidManager.photoChooserSucceededEvent += textureLoaded;
    }
    
    void OnDisable() {
        // remove all event handlers
        EtceteraAndroidManager.albumChooserSucceededEvent -= textureLoaded;
        EtceteraAndroidManager.photoChooserSucceededEvent -= textureLoaded;
    }
    /// <summary>
    /// Suffix added to the Effectz prefab folder so a resolution-specific set is loaded. For
    /// example, 1080×1920 gives "1920", 800×1232 gives "1232", 720×1280 gives "1280", and any other
    /// size gives an empty suffix, which is the base folder.
    /// </summary>
    string Res;
    public string button1_name;
    /// <summary>
    /// Order matters here: Res and the portrait layout values must be set before initiateLeanTween
    /// reads them, and toolbarSource before loadTextures builds the topBar path. The photo
    /// previewer is created before the fromAR check, and Loading is started last.
    /// </summary>
    void Start() {
        if (Screen.height >= 1920) {
            Res = "1920";
        } else if (Screen.height == 1232 && Screen.width == 800) {
            Res = "1232";
        } else if (Screen.height == 1280 && Screen.width == 720) {
            Res = "1280";
        }else 
        {
            Res = string.Empty;
        }
        button1_name = characterName;
        menu_num = 1;
        imageSaved = false;
        showSocialNetwork = false;
        // Share bar button size. On a 720-wide screen this is 122.4 × 94.2 px.
        button_width = Screen.width * 0.17f;
        button_height = button_width * 0.77f;
        TopButton1.alignment = TextAnchor.UpperCenter;
        TopButton2.alignment = TextAnchor.UpperCenter;
        TopButton3.alignment = TextAnchor.UpperCenter;
        // Tab font size by screen height: 50 at 1920 or more, 40 above 800, and 30 at 800 or less.
        // Together the three branches cover every height.
        if (Screen.height >= 1920) {
            TopButton1.fontSize = 50;
            TopButton2.fontSize = 50;
            TopButton3.fontSize = 50;
        }
        else if (Screen.height > 800 && Screen.height < 1920)
        {
            TopButton1.fontSize = 40;
            TopButton2.fontSize = 40;
            TopButton3.fontSize = 40;
        }
        else if (Screen.height <= 800)
        {
            TopButton1.fontSize = 30;
            TopButton2.fontSize = 30;
            TopButton3.fontSize = 30;
        }
        TopButton1.font = Resources.Load("Fonts/Academic_M54") as Font;
        TopButton2.font = Resources.Load("Fonts/Academic_M54") as Font;
        TopButton3.font = Resources.Load("Fonts/Academic_M54") as Font;
        TopButton1.normal.textColor = Color.yellow;
        TopButton2.normal.textColor = Color.white;
        TopButton3.normal.textColor = Color.white;
        // Locks the screen to the orientation it started in. A square screen matches neither
        // branch and is left unchanged.
        if (Screen.width > Screen.height) {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        } else if (Screen.width < Screen.height) {
            Screen.orientation = ScreenOrientation.Portrait;
        }

        // checkLock replaces this value on the first Update, so it only matters until then.
        if (PlayerPrefs.GetInt("unlocked") == 1) {
            unlocked = true;
        } else {
            unlocked = false;
        }
        xPosition = 0;
        isScrolling = false;
        switchPage = false;
        // Worked example: at a deltaTime of 1/60 s this gives 200 × 0.0167 × 15 = 50 px per frame,
        // so a 720 px slide takes 15 frames.
        switchSpeed = 200 * Time.deltaTime * 15;
        // Portrait layout. The menu grid has three columns at 6%, 38% and 69% of the width, with
        // square buttons a quarter of the width wide, on rows at 21%, 41% and 61% of the height.
        // The toolbar buttons sit at 91.3% of the height, under an arrow at 83%.
        if (Screen.width < Screen.height) {
            toolbarSource = "iPadHD";
            arrowY = Screen.height * .83f;
            arrowHeight = Screen.height * .05f;
            buttonWidth = Screen.width * .17f;
            buttonHeight = buttonWidth * .77f;
            buttonY = Screen.height * .913f;
            menuButtonWidth = Screen.width * .25f;
            menuButtonHeight = menuButtonWidth;
            firstMenuBut1X = Screen.width * .06f;
            firstMenuBut2X = Screen.width * .38f;
            firstMenuBut3X = Screen.width * .69f;
            secondMenuBut1X = Screen.width * 1.06f;
            secondMenuBut2X = Screen.width * 1.38f;
            secondMenuBut3X = Screen.width * 1.69f;
            menuButY1 = Screen.height * .21f;
            menuButY2 = Screen.height * .41f;
            menuButY3 = Screen.height * .61f;
        }
        initiateLeanTween();
        toolbarState = true;
        savingImage = false;
        hideGUI = false;
        loadTextures();
        Locked.normal.background = Resources.Load("Images/Stickers_Menu/Lock") as Texture2D;
        // The previewer is a GUITexture prefab stretched over the whole screen. It shows the photo
        // behind the stickers and later receives any texture from the chooser events.
        photoPreviewer = (GameObject)Instantiate(Resources.Load("Prefabs/photoPreviewer"));
        imagePath = PlayerPrefs.GetString("imagePathway");
        // Reads the saved path from "imagePathway". The texture is set only when the library
        // returns a texture for it, so an empty or bad path leaves the prefab's own texture
        // showing.
        if (EtceteraAndroidManager.textureFromFileAtPath(imagePath) != null) {
            photo_size_height = EtceteraAndroidManager.textureFromFileAtPath(imagePath).height;
            photo_size_width = EtceteraAndroidManager.textureFromFileAtPath(imagePath).width;
        }
        photoPreviewer.guiTexture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
        if (EtceteraAndroidManager.textureFromFileAtPath(imagePath) != null) {
            photoPreviewer.guiTexture.texture = EtceteraAndroidManager.textureFromFileAtPath(imagePath);
            photo_size_height = EtceteraAndroidManager.textureFromFileAtPath(imagePath).height;
            photo_size_width = EtceteraAndroidManager.textureFromFileAtPath(imagePath).width;
        }
        // A return from the scan scene with "fromAR" = 1 collapses the toolbar, opens the menu and
        // sets pageNum 2 against currentPage 1 with switchPage on. menuSwitchPage then slides to
        // page two. The flag is reset to 0, so this happens only once per return.
        if (PlayerPrefs.GetInt("fromAR") == 1) {
            toggleToolbar();
            showMenu = true;
            pageNum = 2;
            currentPage = 1;
            switchPage = true;
            PlayerPrefs.SetString("fromButton", "sticker");
            EtceteraAndroid.showToast("Success! You have unlocked the extra stickers.", true);
            PlayerPrefs.SetInt("fromAR", 0);
        } else {
            pageNum = 1;
            currentPage = pageNum;
        }
        StartCoroutine(Loading());
    }
    float photo_size_height, photo_size_width;
    
    /// <summary>
    /// Per-axis growth factors for the pinch step. Only the ratios read from the picked object's
    /// own scale reach the scale change.
    /// </summary>
    float ScaleValue_Y;
    float ScaleValue_X;

    /// <summary>
    /// Runs before Start, so both flags are false before the first frame.
    /// </summary>
    void Awake() {
        scale = false;
        imageSaved = false;
    }

    /// <summary>
    /// OnGUI clears scale when it rescales the file, so the file is scaled once. This clears the
    /// flag one second later too.
    /// </summary>
    IEnumerator scaleDown() {
        yield return new WaitForSeconds(1);
        scale = false;
    }

    /// <summary>
    /// Builds the five toolbar buttons at 3.8%, 23%, 41.5%, 60% and 79% of the width on the row
    /// buttonY. The toolbar strip starts at 85.5% of the height and is 27% of the width tall. The
    /// arrow sits at the middle button's x, so it lines up above it. The home points are captured
    /// right after, for toggleToolbar.
    /// </summary>
    void initiateLeanTween() {
        buttonRect1 = new LTRect(Screen.width * .038f, buttonY, buttonWidth, buttonHeight);
        buttonRect2 = new LTRect(Screen.width * .23f, buttonY, buttonWidth, buttonHeight);
        buttonRect3 = new LTRect(Screen.width * .415f, buttonY, buttonWidth, buttonHeight);
        buttonRect4 = new LTRect(Screen.width * .6f, buttonY, buttonWidth, buttonHeight);
        buttonRect5 = new LTRect(Screen.width * .79f, buttonY, buttonWidth, buttonHeight);
        toolBarRect = new LTRect(0f, Screen.height * .855f, Screen.width, Screen.width * .27f);
        arrowRect = new LTRect(Screen.width * .415f, arrowY, buttonWidth, arrowHeight);
        toolBarOrig = new Vector2(toolBarRect.rect.x, toolBarRect.rect.y);
        arrowOrig = new Vector2(arrowRect.rect.x, arrowRect.rect.y);
        button1Orig = new Vector2(buttonRect1.rect.x, buttonRect1.rect.y);
        button2Orig = new Vector2(buttonRect2.rect.x, buttonRect2.rect.y);
        button3Orig = new Vector2(buttonRect3.rect.x, buttonRect3.rect.y);
        button4Orig = new Vector2(buttonRect4.rect.x, buttonRect4.rect.y);
        button5Orig = new Vector2(buttonRect5.rect.x, buttonRect5.rect.y);
    }
    bool scrollEnabled;
    /// <summary>
    /// Update starts one of these every frame while Effectz or Greetz is shown. About a second in,
    /// scrollEnabled becomes false and stays so, which stops swipe paging for those single-page
    /// menus.
    /// </summary>
    IEnumerator pageChange() {
        yield return new WaitForSeconds(1);
        scrollEnabled = false;
    }
    /// <summary>
    /// Per-frame order: refresh unlocked, clamp the menu offset, advance any page slide, set
    /// scrollEnabled from the tab, then handle input. Only the first touch drives dragging and
    /// swiping; the second is read only for a pinch.
    /// </summary>
    void Update() {
        checkLock();
        menuBoundaries ();
        menuSwitchPage ();
        // For character tabs scrollEnabled is set true every frame. After a switch away from
        // Effectz or Greetz, a pending pageChange can still set it false, but the next Update sets
        // it back.
        if (characterName == "Effectz" || characterName == "Greetz") {
            StartCoroutine(pageChange());
        } else {
            scrollEnabled = true;
        }
        Debug.Log("scrollEnabled: " + scrollEnabled);
        if (Input.touchCount > 0) {
            Touch touch = Input.GetTouch(0);
            Ray ray = Camera.main.ScreenPointToRay(touch.position);
            // With the menu closed, touches act on the scene. The ray reaches at most 10 units. In
            // a frame where it hits nothing, the whole block is skipped and gameObj keeps its
            // value.
            if (!showMenu) {
                if (Physics.Raycast(ray, out hit, 10f)) {
                    // Picks a new object only when none is held. Every object tagged "Stickers" is
                    // set to local z 2 and the hit object to z 1, so the picked one has its own
                    // depth apart from the others. The hit object need not carry the tag.
                    if (gameObj == null) {
                        foreach (var checkSticker in GameObject.FindGameObjectsWithTag("Stickers")) {
                            checkSticker.transform.localPosition = new Vector3(
                                checkSticker.transform.localPosition.x,
                                checkSticker.transform.localPosition.y,
                                2);
                        }
                        gameObj = hit.transform.gameObject;
                        gameObj.transform.localPosition = new Vector3(
                            gameObj.transform.localPosition.x,
                            gameObj.transform.localPosition.y,
                            1);
                        selectedObj = gameObj;
                    }
                    // One-finger drag: the new x and y are each clamped to ±2.5 world units, and z
                    // is kept, so the depth set at pick time stays.
                    if (Input.touchCount == 1) {
                        float dragX = gameObj.transform.position.x;
                        float dragY = gameObj.transform.position.y;
                        if (touch.phase == TouchPhase.Moved) {
                            dragX = Mathf.Clamp(dragX + touch.deltaPosition.x * Time.deltaTime * dragSpeed, -2.5f, 2.5f);
                            dragY = Mathf.Clamp(dragY + touch.deltaPosition.y * Time.deltaTime * dragSpeed, -2.5f, 2.5f);
                            gameObj.transform.position = new Vector3(
                                dragX,
                                dragY,
                                gameObj.transform.position.z);
                        }
                    }
                    // With exactly two fingers, prevDistance resets when the second finger starts,
                    // so the first pinch step measures from that moment.
                    if (Input.touchCount == 2) {
                        Touch touch2 = Input.GetTouch(1);
                        if (touch2.phase == TouchPhase.Began) {
                            prevDistance = Vector2.Distance(touch.position, touch2.position);
                        }
                        if (touch.phase == TouchPhase.Moved || touch2.phase == TouchPhase.Moved) {
                            float distance = Vector2.Distance(touch.position, touch2.position);
                            // Pixel change in finger distance scaled by 0.1. For example, a spread
                            // from 300 to 340 px gives 4. With a picked scale of (1.6, 1, 1), the
                            // ratios below are 1.6 and 1, and at a deltaTime of 1/60 s the scale
                            // grows by about (0.107, 0.067, 0.067).
                            float deltaDistance = (distance - prevDistance) * .1f;
                            if (characterName == "Effectz")
                            {
                                if (love == 1)
                                {
                                    ScaleValue_X = 1.0f;
                                    ScaleValue_Y = 0.84f;
                                }
                                else
                                {
                                    ScaleValue_X = 0.75f;
                                    ScaleValue_Y = 1.0f;
                                }
                            }
                            else if (characterName == "Greetz")
                            {
                                // Effect_ID is the number set by the last Greetz grid button. A
                                // value outside 1 to 9 leaves both factors as they were.
                                switch (Effect_ID)
                                {
                                    case 1:
                                        ScaleValue_X = 1.49f;
                                        ScaleValue_Y = 1.0f;
                                        break;
                                    case 2:
                                        ScaleValue_X = 2.22f;
                                        ScaleValue_Y = 1.0f;
                                        break;
                                    case 3:
                                        ScaleValue_X = 2.78f;
                                        ScaleValue_Y = 1.0f;
                                        break;
                                    case 4:
                                        ScaleValue_X = 4.43f;
                                        ScaleValue_Y = 1.0f;
                                        break;
                                    case 5:
                                        ScaleValue_X = 3.94f;
                                        ScaleValue_Y = 1.0f;
                                        break;
                                    case 6:
                                        ScaleValue_X = 3.94f;
                                        ScaleValue_Y = 1.0f;
                                        break;
                                    case 7:
                                        ScaleValue_X = 3.72f;
                                        ScaleValue_Y = 1.0f;
                                        break;
                                    case 8:
                                        ScaleValue_X = 2.42f;
                                        ScaleValue_Y = 1.0f;
                                        break;
                                    case 9:
                                        ScaleValue_X = 4.70f;
                                        ScaleValue_Y = 1.0f;
                                        break;
                                }


                            }

                            else
                            {
                                ScaleValue_X = 1.0f;
                                ScaleValue_Y = 1.6f;
                            }
                            // The factors above follow the tab and the last sticker added, which
                            // need not be the picked one: its own aspect is its scale over z.
                            ScaleValue_X = gameObj.transform.localScale.x / gameObj.transform.localScale.z;
                            ScaleValue_Y = gameObj.transform.localScale.y / gameObj.transform.localScale.z;
                            // z, which grows by deltaDistance alone, is compared with the limits,
                            // and the snap sets the scale to the limit times the factors.
                            if (deltaDistance > 0) {
                                gameObj.transform.localScale += new Vector3(deltaDistance * ScaleValue_X, deltaDistance * ScaleValue_Y, deltaDistance) * Time.deltaTime;

                                // Worked snap: with ratios 1.6 and 1 and z reaching 3, the scale
                                // becomes (4.8, 3, 3). The ratios are read before the step, so the
                                // snap keeps the object's shape.
                                if (gameObj.transform.localScale.z >= maxScale) {
                                            gameObj.transform.localScale = new Vector3 (maxScale * ScaleValue_X, maxScale * ScaleValue_Y, maxScale);
                                }
                                // prevDistance moves only when a step is applied. A frame with no
                                // change in distance keeps measuring from the last applied one.
                                prevDistance = distance;
                            } else if (deltaDistance < 0) {
                                gameObj.transform.localScale += new Vector3(deltaDistance * ScaleValue_X, deltaDistance * ScaleValue_Y, deltaDistance) * Time.deltaTime;

                                if (gameObj.transform.localScale.z <= minScale) {
                                    gameObj.transform.localScale = new Vector3(minScale * ScaleValue_X, minScale * ScaleValue_Y, minScale);
                                }
                                // The shrinking branch is the only place that applies rotation:
                                // while the fingers spread, the sticker is not turned.
                                prevDistance = distance;
                                // The turn comes from DetectTouchMovement.turnAngleDelta after
                                // Calculate. It is negated into rotationDeg.z and negated again by
                                // the × -1, so the applied Euler z is +turnAngleDelta. It is
                                // multiplied on the right, which turns the object about its own z
                                // axis.
                                Quaternion myrotation = gameObj.transform.rotation;
                                DetectTouchMovement.Calculate();
                                // Rotate around z axis
                                if (Mathf.Abs(DetectTouchMovement.turnAngleDelta) > 0) {
                                    Vector3 rotationDeg = Vector3.zero;
                                    rotationDeg.z = -DetectTouchMovement.turnAngleDelta;
                                    myrotation *= Quaternion.Euler(rotationDeg * -1);
                                }
                                gameObj.transform.rotation = myrotation;
                            }
                        }
                        // Lifting the first finger while two are down releases the object, so the
                        // next touch picks again.
                        if (touch.phase == TouchPhase.Ended) {
                            gameObj = null;
                        }
                    } else {
                        // With one finger, or three or more, gameObj is cleared at the end of
                        // every frame. A one-finger drag therefore re-picks the object under the
                        // finger each frame, which also resets the depths again. selectedObj keeps
                        // the last pick.
                        gameObj = null;
                    }
                }
            } else {
                // Menu swipes are handled only while scrollEnabled is true. Moved sets switchPage,
                // which the sticker buttons check, so a drag that starts on a button adds no
                // sticker. The menu follows the finger at 7 times its pixel movement.
                if (scrollEnabled) {
                    if (touch.phase == TouchPhase.Began) {

                        startingPosition = touch.position.x;
                        isScrolling = false;
                        switchPage = false;

                    }
                    if (touch.phase == TouchPhase.Moved) {
                        switchPage = true;
                        // Worked example: a 10 px finger move shifts the grid 70 px.
                        // menuBoundaries clamps the result on the next Update.
                        xPosition += touch.deltaPosition.x * 7f;
                        isScrolling = true;
                        // A single frame move of 8 px or more counts as a flick. Moving left
                        // raises pageNum and moving right lowers it, held within 1 and 2.
                        if (Mathf.Abs(touch.deltaPosition.x) >= 8f) {
                            // The direction compares this touch's start with where it is now.
                            currentPosition = touch.position.x;
                            if (startingPosition > currentPosition) {
                                if (pageNum != 2) {
                                    pageNum += 1;
                                }
                            } else {
                                if (pageNum != 1) {
                                    pageNum -= 1;
                                }
                            }
                        }

                    }
                    // At Ended, deltaPosition holds the final frame's movement, so a quick release
                    // can still flip the page even if the Moved frames were slow.
                    if (touch.phase == TouchPhase.Ended) {
                        currentPosition = touch.position.x;
                        if (Mathf.Abs(touch.deltaPosition.x) >= 8f) {
                            if (startingPosition > currentPosition) {
                                if (pageNum != 2) {
                                    pageNum += 1;
                                }
                            } else {
                                if (pageNum != 1) {
                                    pageNum -= 1;
                                }
                            }
                        }
                        // Once the finger lifts, switchPage stays on whenever the offset is not at
                        // its page's resting value, so menuSwitchPage finishes the slide. For
                        // example, pageNum 2 at xPosition -500 on a 720-wide screen keeps it on
                        // until -720 is reached.
                        if ((pageNum == 1 && xPosition != 0f) || (pageNum == 2 && xPosition != Screen.width * -1)) {
                            switchPage = true;
                        } else {
                            switchPage = false;
                        }
                        isScrolling = false;
                    }
                } else {
                    // With swiping off, both flags are cleared each frame, so grid taps on Effectz
                    // and Greetz are never blocked.
                    isScrolling = false;
                    switchPage = false;
                }
            }
        }
    }
    /// <summary>
    /// Loads the eighteen menu textures from "Images/Stickers_Menu/&lt;characterName&gt;/01" to
    /// "18". A missing file leaves that style with no background. Resources.Load is synchronous, so
    /// every load finishes before the dialog appears. The yield lets a frame pass before the dialog
    /// is hidden. The Effectz and Greetz tabs draw only styles 1 to 9.
    /// </summary>
    IEnumerator reloadSticker() {
        EtceteraAndroid.showProgressDialog(string.Empty, "Loading Stickers");
        Menu_Sticker1.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/01") as Texture2D;
        Menu_Sticker2.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/02") as Texture2D;
        Menu_Sticker3.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/03") as Texture2D;
        Menu_Sticker4.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/04") as Texture2D;
        Menu_Sticker5.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/05") as Texture2D;
        Menu_Sticker6.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/06") as Texture2D;
        Menu_Sticker7.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/07") as Texture2D;
        Menu_Sticker8.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/08") as Texture2D;
        Menu_Sticker9.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/09") as Texture2D;
        Menu_Sticker10.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/10") as Texture2D;
        Menu_Sticker11.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/11") as Texture2D;
        Menu_Sticker12.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/12") as Texture2D;
        Menu_Sticker13.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/13") as Texture2D;
        Menu_Sticker14.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/14") as Texture2D;
        Menu_Sticker15.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/15") as Texture2D;
        Menu_Sticker16.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/16") as Texture2D;
        Menu_Sticker17.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/17") as Texture2D;
        Menu_Sticker18.normal.background = Resources.Load("Images/Stickers_Menu/" + characterName + "/18") as Texture2D;
        yield return 0;
        EtceteraAndroid.hideProgressDialog();
    }

    Texture2D greenBar;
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
    /// True while the share bar is drawn. SavePhoto and showGUIandCapture set it; the bar's back
    /// button and the two capture coroutines clear it.
    /// </summary>
    bool showSocialNetwork;
    float button_width, button_height;
    /// <summary>
    /// Set to 1 by the sixth Effectz sticker and to 0 by the other Effectz buttons. The pinch code
    /// reads it for the Effectz factors.
    /// </summary>
    int love;
    /// <summary>
    /// Active tab: 1 is the character sheet with two pages, 2 is Effectz and 3 is Greetz. The
    /// character buttons along the bottom always return to tab 1.
    /// </summary>
    public int menu_num;
    /// <summary>
    /// Set by the Greetz grid buttons right after attachSticker, and read by the pinch code.
    /// </summary>
    public int Effect_ID;
    // For Effectz, the delete button acts on the effect last added, which attachSticker keeps, as a
    // full-screen effect can't be picked by touch.
    GameObject selectedEffect;
    /// <summary>
    /// Name of the latest screenshot, set by the capture coroutines. OnGUI builds the path of the
    /// file to rescale from it.
    /// </summary>
    string filename;
    /// <summary>
    /// Unity can call OnGUI several times per frame for layout and repaint. The scale flag is
    /// cleared before the rescale so it runs on one pass only. Draw order: the share bar first,
    /// then either the menu or the toolbar, both hidden while saving or hidden.
    /// </summary>
    void OnGUI() {
        if (scale) {
            scale = false;
            EtceteraAndroid.scaleImageAtPath(Application.persistentDataPath + "/" + filename, 0.8f);
            StartCoroutine(scaleDown());
        }
        // Share bar along the bottom, starting at 89.25% of the height, with five buttons of the
        // size set in Start.
        if (showSocialNetwork) {
            GUI.Box(new Rect(0, Screen.height * 8.925f / 10, Screen.width, (Screen.height * 8) / 10), string.Empty, bar);
            // The back button returns to editing: it clears both hide flags and the bar, so the
            // toolbar is drawn again.
            if (GUI.Button(new Rect(Screen.width * .04f, Screen.height * .906f, button_width, button_height), string.Empty, back2)) {
                savingImage = false;
                hideGUI = false;
                showSocialNetwork = false;
            }
            // Rescales the saved screenshot to 0.8 through the library and passes the PNG bytes
            // from SavePhoto to the next scene as Base64 under "Bytes". The bar is shown only
            // after SavePhoto has run, so bytes is set by then.
            if (GUI.Button(new Rect(Screen.width * .23f, Screen.height * .906f, button_width, button_height), string.Empty, fb)) {
                EtceteraAndroid.scaleImageAtPath(PlayerPrefs.GetString("screenShotPath"), 0.8f);
                PlayerPrefs.SetString("Bytes", System.Convert.ToBase64String(bytes));
                EtceteraAndroid.showProgressDialog(string.Empty, "Loading");
                Application.LoadLevel("SocialNetwork");
            }
            // Same hand-off as the previous button, to the "twitter" scene.
            if (GUI.Button(new Rect(Screen.width * .42f, Screen.height * .906f, button_width, button_height), string.Empty, tw)) {
                EtceteraAndroid.scaleImageAtPath(PlayerPrefs.GetString("screenShotPath"), 0.8f);
                PlayerPrefs.SetString("Bytes", System.Convert.ToBase64String(bytes));
                EtceteraAndroid.showProgressDialog(string.Empty, "Loading");
                Application.LoadLevel("twitter");
            }
            // Starts the capture, which sets filename only after the end of the frame. The rescale
            // here and the one OnGUI runs for the scale flag use whatever filename holds at that
            // moment. mail opens the composer two seconds later with pathToPhoto attached.
            if (GUI.Button(new Rect(Screen.width * .61f, Screen.height * .906f, button_width, button_height), string.Empty, email)) {
                EtceteraAndroid.showProgressDialog(string.Empty, "Loading");
                StartCoroutine(captureAndEmail());
                scale = true;
                EtceteraAndroid.scaleImageAtPath(Application.persistentDataPath + "/" + filename, 0.8f);
                StartCoroutine(mail());
            }
            // Captures the screen again with the bar hidden and copies the file to the gallery.
            if (GUI.Button(new Rect(Screen.width * .8f, Screen.height * .906f, button_width, button_height), string.Empty, cameraRoll)) {
                StartCoroutine(showGUIandCapture());
            }
        }
        if (!savingImage && !hideGUI) {
            if (showMenu) {
                // Menu layers from back to front: the photo style box, the full background, a dark
                // panel from 3% to 97% of the width and 18% to 83% of the height, the top bar over
                // the first 10% of the height, and the green strip behind the character row.
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, photo);
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Menu_BG);
                GUI.DrawTexture(new Rect(Screen.width * .3f / 10, Screen.height * 1.8f / 10, Screen.width * 9.4f / 10, Screen.height * 6.5f / 10), darkBG, ScaleMode.StretchToFill);
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height * .1f), string.Empty, topBar);
                GUI.DrawTexture(new Rect(0, Screen.height * 0.87f, Screen.width, Screen.width * 0.25f), greenBar);
                // Invisible hot spot at the top left that closes the menu. The toolbar stays
                // collapsed until the arrow is pressed.
                if (GUI.Button(new Rect(Screen.width * .025f, Screen.height * .01f, Screen.width * .3f, Screen.height * .08f), string.Empty, empty)) {
                    showMenu = false;
                }
                // The first tab is labelled with button1_name, but pressing it always switches to
                // the first character and resets to page one. Each tab press swaps the highlight
                // colors and bubble textures by hand, since the styles have no selected state.
                if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .12f, Screen.width * .28f, Screen.width * .28f * .34f), button1_name, TopButton1)) {
                    pageNum = 1;
                    menu_num = 1;
                    TopButton1.normal.textColor = Color.yellow;
                    TopButton2.normal.textColor = Color.white;
                    TopButton3.normal.textColor = Color.white;
                    TopButton1.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                    TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                    TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                    characterName = "Froggy";
                   button1_name = characterName;
                    StartCoroutine(reloadSticker());
                }
                if (GUI.Button(new Rect(Screen.width * .37f, Screen.height * .12f, Screen.width * .28f, Screen.width * .28f * .34f), "Effectz", TopButton2)) {
                    pageNum = 1;
                    menu_num = 2;
                    TopButton1.normal.textColor = Color.white;
                    TopButton2.normal.textColor = Color.yellow;
                    TopButton3.normal.textColor = Color.white;
                    TopButton1.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                    TopButton2.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                    TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                    characterName = "Effectz";
                    StartCoroutine(reloadSticker());
                    pageNum = 1;
                }
                if (GUI.Button(new Rect(Screen.width * .69f, Screen.height * .12f, Screen.width * .28f, Screen.width * .28f * .34f), "Greetz", TopButton3)) {
                    pageNum = 1;
                    menu_num = 3;
                    TopButton1.normal.textColor = Color.white;
                    TopButton2.normal.textColor = Color.white;
                    TopButton3.normal.textColor = Color.yellow;
                    TopButton1.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                    TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                    TopButton3.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                    characterName = "Greetz";
                    StartCoroutine(reloadSticker());
                    pageNum = 1;
                }
                // Tab 1: the six character buttons sit at 1%, 18%, 35%, 52%, 69% and 86% of the
                // width. Each one stores the chosen name under "FbCharacterID" for other scenes.
                if (menu_num == 1) {
                    if (GUI.Button(new Rect(Screen.width * .01f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, froggy)) {
                        characterName = "Froggy";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                        PlayerPrefs.SetString("FbCharacterID", button1_name);
                    }
                    if (GUI.Button(new Rect(Screen.width * .18f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, vanness)) {
                        characterName = "Vanness";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                        PlayerPrefs.SetString("FbCharacterID", button1_name);
                    }
                    if (GUI.Button(new Rect(Screen.width * .35f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, aditas)) {
                        characterName = "Aditas";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                        PlayerPrefs.SetString("FbCharacterID", button1_name);
                    }
                    if (GUI.Button(new Rect(Screen.width * .52f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, bepop)) {
                        characterName = "Bepop";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                        PlayerPrefs.SetString("FbCharacterID", button1_name);
                    }
                    if (GUI.Button(new Rect(Screen.width * .69f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, xena)) {
                        characterName = "Xena";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                        PlayerPrefs.SetString("FbCharacterID", button1_name);
                    }
                    if (GUI.Button(new Rect(Screen.width * .86f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, zero)) {
                        characterName = "Zero";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                        PlayerPrefs.SetString("FbCharacterID", button1_name);
                    }
                    // bullet2 marks the page in view: the left dot on page one and the right dot
                    // on page two.
                    if (pageNum == 1) {
                        GUI.DrawTexture(new Rect(Screen.width * 4.23f / 10, Screen.height * .78f, Screen.width * .04f, Screen.width * .04f), bullet2);
                        GUI.DrawTexture(new Rect(Screen.width * 5.23f / 10, Screen.height * .78f, Screen.width * .04f, Screen.width * .04f), bullet1);
                    } else {
                        GUI.DrawTexture(new Rect(Screen.width * 4.23f / 10, Screen.height * .78f, Screen.width * .04f, Screen.width * .04f), bullet1);
                        GUI.DrawTexture(new Rect(Screen.width * 5.23f / 10, Screen.height * .78f, Screen.width * .04f, Screen.width * .04f), bullet2);
                    }
                    // GUI.Button returns true on the release that completes a click. The
                    // isScrolling and switchPage checks drop clicks that end a swipe. Type 1
                    // leaves the prefab's own size.
                    if (GUI.Button(new Rect(xPosition + firstMenuBut1X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker1)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker1", 1);
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut2X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker2)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker2", 1);
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut3X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker3)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker3", 1);
                            }
                        }
                    }

                    if (GUI.Button(new Rect(xPosition + firstMenuBut1X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker4)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker4", 1);
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut2X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker5)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker5", 1);
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut3X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker6)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker6", 1);
                            }
                        }
                    }

                    if (GUI.Button(new Rect(xPosition + firstMenuBut1X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker7)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker7", 1);
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut2X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker8)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker8", 1);
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut3X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker9)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker9", 1);
                            }
                        }
                    }

                    // Page two: real stickers only while unlocked. Otherwise nine lock buttons
                    // fill the same slots, and each one loads the scanner scene. That scene loads
                    // after the current frame, so the dialog line after the call still runs.
                    if (unlocked) {
                        if (GUI.Button(new Rect(xPosition + secondMenuBut1X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker10)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    attachSticker("Sticker10", 1);
                                }
                            }
                        }
                        if (GUI.Button(new Rect(xPosition + secondMenuBut2X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker11)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    attachSticker("Sticker11", 1);
                                }
                            }
                        }
                        if (GUI.Button(new Rect(xPosition + secondMenuBut3X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker12)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    attachSticker("Sticker12", 1);
                                }
                            }
                        }

                        if (GUI.Button(new Rect(xPosition + secondMenuBut1X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker13)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    attachSticker("Sticker13", 1);
                                }
                            }
                        }
                        if (GUI.Button(new Rect(xPosition + secondMenuBut2X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker14)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    attachSticker("Sticker14", 1);
                                }
                            }
                        }
                        if (GUI.Button(new Rect(xPosition + secondMenuBut3X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker15)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    attachSticker("Sticker15", 1);
                                }
                            }
                        }

                        if (GUI.Button(new Rect(xPosition + secondMenuBut1X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker16)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    attachSticker("Sticker16", 1);
                                }
                            }
                        }
                        if (GUI.Button(new Rect(xPosition + secondMenuBut2X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker17)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    attachSticker("Sticker17", 1);
                                }
                            }
                        }
                        if (GUI.Button(new Rect(xPosition + secondMenuBut3X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker18)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    attachSticker("Sticker18", 1);
                                }
                            }
                        }
                    } else {
                        if (GUI.Button(new Rect(xPosition + secondMenuBut1X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Locked)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    Debug.Log("Pressed1!");
                                    Application.LoadLevel("ScanOrLike");
                                    EtceteraAndroid.showProgressDialog(string.Empty, "Loading Card Scanner");
                                }
                            }
                        }
                        if (GUI.Button(new Rect(xPosition + secondMenuBut2X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Locked)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    Debug.Log("Pressed2!");
                                    Application.LoadLevel("ScanOrLike");
                                    EtceteraAndroid.showProgressDialog(string.Empty, "Loading Card Scanner");
                                }
                            }
                        }
                        if (GUI.Button(new Rect(xPosition + secondMenuBut3X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Locked)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    Debug.Log("Pressed3!");
                                    Application.LoadLevel("ScanOrLike");
                                    EtceteraAndroid.showProgressDialog(string.Empty, "Loading Card Scanner");
                                }
                            }
                        }

                        if (GUI.Button(new Rect(xPosition + secondMenuBut1X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Locked)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    Debug.Log("Pressed4!");
                                    Application.LoadLevel("ScanOrLike");
                                    EtceteraAndroid.showProgressDialog(string.Empty, "Loading Card Scanner");
                                }
                            }
                        }
                        if (GUI.Button(new Rect(xPosition + secondMenuBut2X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Locked)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    Debug.Log("Pressed5!");
                                    Application.LoadLevel("ScanOrLike");
                                    EtceteraAndroid.showProgressDialog(string.Empty, "Loading Card Scanner");
                                }
                            }
                        }
                        if (GUI.Button(new Rect(xPosition + secondMenuBut3X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Locked)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    Debug.Log("Pressed6!");
                                    Application.LoadLevel("ScanOrLike");
                                    EtceteraAndroid.showProgressDialog(string.Empty, "Loading Card Scanner");
                                }
                            }
                        }

                        if (GUI.Button(new Rect(xPosition + secondMenuBut1X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Locked)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    Debug.Log("Pressed7!");
                                    Application.LoadLevel("ScanOrLike");
                                    EtceteraAndroid.showProgressDialog(string.Empty, "Loading Card Scanner");
                                }
                            }
                        }
                        if (GUI.Button(new Rect(xPosition + secondMenuBut2X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Locked)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    Debug.Log("Pressed8!");
                                    Application.LoadLevel("ScanOrLike");
                                    EtceteraAndroid.showProgressDialog(string.Empty, "Loading Card Scanner");
                                }
                            }
                        }
                        if (GUI.Button(new Rect(xPosition + secondMenuBut3X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Locked)) {
                            if (isScrolling == false) {
                                if (switchPage == false) {
                                    Debug.Log("Pressed9!");
                                    Application.LoadLevel("ScanOrLike");
                                    EtceteraAndroid.showProgressDialog(string.Empty, "Loading Card Scanner");
                                }
                            }
                        }
                    }
                } else if (menu_num == 2) {
                    if (GUI.Button(new Rect(Screen.width * .01f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, froggy)) {
                        TopButton1.normal.textColor = Color.yellow;
                        TopButton2.normal.textColor = Color.white;
                        TopButton3.normal.textColor = Color.white;
                        TopButton1.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                        TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        menu_num = 1;
                        characterName = "Froggy";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                    }
                    if (GUI.Button(new Rect(Screen.width * .18f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, vanness)) {
                        TopButton1.normal.textColor = Color.yellow;
                        TopButton2.normal.textColor = Color.white;
                        TopButton3.normal.textColor = Color.white;
                        TopButton1.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                        TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        menu_num = 1;
                        characterName = "Vanness";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                    }
                    if (GUI.Button(new Rect(Screen.width * .35f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, aditas)) {
                        TopButton1.normal.textColor = Color.yellow;
                        TopButton2.normal.textColor = Color.white;
                        TopButton3.normal.textColor = Color.white;
                        TopButton1.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                        TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        menu_num = 1;
                        characterName = "Aditas";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                    }
                    if (GUI.Button(new Rect(Screen.width * .52f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, bepop)) {
                        TopButton1.normal.textColor = Color.yellow;
                        TopButton2.normal.textColor = Color.white;
                        TopButton3.normal.textColor = Color.white;
                        TopButton1.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                        TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        menu_num = 1;
                        characterName = "Bepop";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                    }
                    if (GUI.Button(new Rect(Screen.width * .69f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, xena)) {
                        TopButton1.normal.textColor = Color.yellow;
                        TopButton2.normal.textColor = Color.white;
                        TopButton3.normal.textColor = Color.white;
                        TopButton1.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                        TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        menu_num = 1;
                        characterName = "Xena";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                    }

                    if (GUI.Button(new Rect(Screen.width * .86f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, zero)) {
                        TopButton1.normal.textColor = Color.yellow;
                        TopButton2.normal.textColor = Color.white;
                        TopButton3.normal.textColor = Color.white;
                        TopButton1.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                        TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        menu_num = 1;
                        characterName = "Zero";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                    }

                    // Type 2 stretches the effect's GUITexture over the whole screen. love = 0
                    // selects the Effectz pinch factors of the non-sixth stickers.
                    if (GUI.Button(new Rect(xPosition + firstMenuBut1X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker1)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                love = 0;
                                attachSticker("Sticker1", 2);
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut2X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker2)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                love = 0;
                                attachSticker("Sticker2", 2);
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut3X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker3)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                love = 0;
                                attachSticker("Sticker3", 2);
                            }
                        }
                    }

                    if (GUI.Button(new Rect(xPosition + firstMenuBut1X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker4)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                love = 0;
                                attachSticker("Sticker4", 2);
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut2X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker5)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                love = 0;
                                attachSticker("Sticker5", 2);
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut3X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker6)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                // The sixth effect is the exception: love = 1 and type 1, so it
                                // keeps its own size instead of filling the screen.
                                love = 1;
                                attachSticker("Sticker6", 1);
                            }
                        }
                    }

                    if (GUI.Button(new Rect(xPosition + firstMenuBut1X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker7)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                love = 0;
                                attachSticker("Sticker7", 2);
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut2X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker8)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                love = 0;
                                attachSticker("Sticker8", 2);
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut3X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker9)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                love = 0;
                                attachSticker("Sticker9", 2);
                            }
                        }
                    }
                } else if (menu_num == 3) {
                    if (GUI.Button(new Rect(Screen.width * .01f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, froggy)) {
                        TopButton1.normal.textColor = Color.yellow;
                        TopButton2.normal.textColor = Color.white;
                        TopButton3.normal.textColor = Color.white;
                        TopButton1.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                        TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        menu_num = 1;
                        characterName = "Froggy";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                    }
                    if (GUI.Button(new Rect(Screen.width * .18f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, vanness)) {
                        TopButton1.normal.textColor = Color.yellow;
                        TopButton2.normal.textColor = Color.white;
                        TopButton3.normal.textColor = Color.white;
                        TopButton1.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                        TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        menu_num = 1;
                        characterName = "Vanness";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                    }
                    if (GUI.Button(new Rect(Screen.width * .35f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, aditas)) {
                        TopButton1.normal.textColor = Color.yellow;
                        TopButton2.normal.textColor = Color.white;
                        TopButton3.normal.textColor = Color.white;
                        TopButton1.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                        TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        menu_num = 1;
                        characterName = "Aditas";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                    }
                    if (GUI.Button(new Rect(Screen.width * .52f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, bepop)) {
                        TopButton1.normal.textColor = Color.yellow;
                        TopButton2.normal.textColor = Color.white;
                        TopButton3.normal.textColor = Color.white;
                        TopButton1.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                        TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        menu_num = 1;
                        characterName = "Bepop";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                    }
                    if (GUI.Button(new Rect(Screen.width * .69f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, xena)) {
                        TopButton1.normal.textColor = Color.yellow;
                        TopButton2.normal.textColor = Color.white;
                        TopButton3.normal.textColor = Color.white;
                        TopButton1.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                        TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        menu_num = 1;
                        characterName = "Xena";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                    }

                    if (GUI.Button(new Rect(Screen.width * .86f, Screen.height * .88f, Screen.width * .14f, Screen.width * .14f * 1.23f), string.Empty, zero)) {
                        TopButton1.normal.textColor = Color.yellow;
                        TopButton2.normal.textColor = Color.white;
                        TopButton3.normal.textColor = Color.white;
                        TopButton1.normal.background = Resources.Load("Buttons/bluebubble") as Texture2D;
                        TopButton2.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        TopButton3.normal.background = Resources.Load("Buttons/greenbubble") as Texture2D;
                        menu_num = 1;
                        characterName = "Zero";
                        StartCoroutine(reloadSticker());
                        button1_name = characterName;
                    }

                    // Greetz stickers keep their prefab size (type 1). The button also records its
                    // number in Effect_ID for the pinch factors.
                    if (GUI.Button(new Rect(xPosition + firstMenuBut1X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker1)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker1", 1);
                                Effect_ID = 1;
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut2X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker2)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker2", 1);
                                Effect_ID = 2;
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut3X, menuButY1, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker3)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker3", 1);
                                Effect_ID = 3;
                            }
                        }
                    }

                    if (GUI.Button(new Rect(xPosition + firstMenuBut1X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker4)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker4", 1);
                                Effect_ID = 4;
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut2X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker5)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker5", 1);
                                Effect_ID = 5;
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut3X, menuButY2, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker6)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker6", 1);
                                Effect_ID = 6;
                            }
                        }
                    }

                    if (GUI.Button(new Rect(xPosition + firstMenuBut1X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker7)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker7", 1);
                                Effect_ID = 7;
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut2X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker8)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker8", 1);
                                Effect_ID = 8;
                            }
                        }
                    }
                    if (GUI.Button(new Rect(xPosition + firstMenuBut3X, menuButY3, menuButtonWidth, menuButtonHeight), string.Empty, Menu_Sticker9)) {
                        if (isScrolling == false) {
                            if (switchPage == false) {
                                attachSticker("Sticker9", 1);
                                Effect_ID = 9;
                            }
                        }
                    }
                }
            } else {
                // Toolbar state. Every action button except the arrow is ignored while the menu is
                // open or the arrow rect is still tweening, so no action starts during a collapse
                // or restore.
                GUI.Box(toolBarRect.rect, string.Empty, toolBar);
                

                // The arrow is an invisible button over the arrow rect. It toggles the toolbar in
                // and out, and toggleToolbar ignores presses while a tween runs.
                if (GUI.Button(arrowRect.rect, string.Empty, empty)) {
                    if (!showMenu) {
                        toggleToolbar();
                    }

                }
                if (GUI.Button(buttonRect1.rect, string.Empty, back2)) {
                    if (!showMenu && !LeanTween.isTweening(arrowRect)) {
                        Application.LoadLevel("Menu_Scene");
                    }
                }
                // Collapses the toolbar and opens the menu. If no character has been chosen yet,
                // it picks the first one and loads its sheet, so the grid has textures.
                if (GUI.Button(buttonRect2.rect, string.Empty, menu_style)) {
                    if (!showMenu && !LeanTween.isTweening(arrowRect)) {
                        toggleToolbar();
                        showMenu = true;
                        if (characterName == null || characterName == string.Empty) {
                            characterName = "Froggy";
                           button1_name = characterName;
                            StartCoroutine(reloadSticker());
                        }

                    }
                }
                // Clears all objects tagged "Stickers". Objects added without that tag are not
                // touched.
                if (GUI.Button(buttonRect3.rect, string.Empty, reset_style)) {
                    if (!showMenu && !LeanTween.isTweening(arrowRect)) {
                        foreach (var thisSticker in GameObject.FindGameObjectsWithTag("Stickers")) {
                            Destroy(thisSticker);
                        }
                    }
                }
                // Effects cover the screen and cannot be picked by touch, so on the Effectz tab
                // the last added effect is removed. On other tabs the last touched object is
                // removed.
                if (GUI.Button(buttonRect4.rect, string.Empty, delete_style)) {
                    if (!showMenu && !LeanTween.isTweening(arrowRect)) {
                        if (characterName == "Effectz") {
                            Destroy(selectedEffect);
                        } else {
                            Destroy(selectedObj);
                        }
                    }
                }
                // Hides all GUI and closes the menu before SavePhoto waits for the end of frame,
                // so the capture holds no GUI. Without a photo path only an alert is shown.
                if (GUI.Button(buttonRect5.rect, string.Empty, save_style)) {
                    if (!showMenu && !LeanTween.isTweening(arrowRect)) {
                        savingImage = true;
                        hideGUI = true;
						showMenu=false;
						
                       if (!string.IsNullOrEmpty(imagePath)){
                        EtceteraAndroid.showProgressDialog(string.Empty, "Saving Image");
                        StartCoroutine(SavePhoto());
                       }
                       else{
                           EtceteraAndroid.showAlert("Load Photo Texture Error","You have to choose a photo before loading","OK");
                       }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Holds xPosition within [-Screen.width, 0], so the grid never scrolls past either page.
    /// Update runs this before menuSwitchPage on each frame.
    /// </summary>
    void menuBoundaries() {
        if (xPosition > 0) {
            xPosition = 0;
        }
        if (xPosition < Screen.width * -1) {
            xPosition = Screen.width * -1;
        }
    }
    /// <summary>
    /// Moves xPosition by switchSpeed each frame while switchPage is on. If currentPage is below
    /// pageNum it slides left to -width, and if above it slides right to 0. If they are equal it
    /// snaps to the nearer page using half the width. For example, on a 720-wide screen at 50 px
    /// per frame, 0 reaches -750 after 15 frames, is clamped to -720, and currentPage becomes 2.
    /// </summary>
    void menuSwitchPage() {
        if (switchPage) {
            if (currentPage < pageNum) {
                if (xPosition > Screen.width * -1) {
                    xPosition -= switchSpeed;
                    if (xPosition <= Screen.width * -1) {
                        xPosition = Screen.width * -1;
                        currentPage = pageNum;
                        switchPage = false;
                        // Reaching page two while locked shows a hint and records "unlock" under
                        // "fromButton".
                        if (!unlocked) {
                            PlayerPrefs.SetString("fromButton", "unlock");
                            EtceteraAndroid.showAlert(string.Empty,"To unlock the extra stickers, press on the locked stickers to start up the Card Scanner.","OK");
                        }
                    }
                }
            } else if (currentPage > pageNum) {
                if (xPosition < 0f) {
                    xPosition += switchSpeed;
                    if (xPosition >= 0f) {
                        xPosition = 0f;
                        currentPage = pageNum;
                        switchPage = false;
                    }
                }
            } else {
                // Half the width uses integer division: 721 gives 360. An offset of exactly minus
                // half the width matches neither branch and is left where it is.
                if (pageNum == 1) {
                    if (xPosition > (Screen.width / 2 * -1)) {
                        if (xPosition < 0f) {
                            xPosition += switchSpeed;
                            if (xPosition >= 0f) {
                                xPosition = 0f;
                                currentPage = pageNum;
                                switchPage = false;
                            }
                        } else if (xPosition == 0f) {
                            switchPage = false;
                        }
                    } else if ((xPosition < Screen.width / 2 * -1) && (xPosition > Screen.width * -1)) {
                        // Past the midpoint on page one, the grid completes the move to page two
                        // and sets pageNum to match, so a long drag changes the page even without
                        // a flick.
                        xPosition -= switchSpeed;
                        if (xPosition <= Screen.width * -1) {
                            xPosition = Screen.width * -1;
                            pageNum = 2;
                            currentPage = pageNum;
                            switchPage = false;
                        }
                    }
                } else {
                    // Mirror of the page-one case: above the midpoint the grid returns to page one
                    // and pageNum drops to 1; below it, it settles on page two.
                    if (pageNum == 2) {
                        if (xPosition > (Screen.width / 2 * -1)) {
                            if (xPosition < 0f) {
                                xPosition += switchSpeed;
                                if (xPosition >= 0f) {
                                    xPosition = 0f;
                                    pageNum = 1;
                                    currentPage = pageNum;
                                    switchPage = false;
                                }
                            }
                        } else if (xPosition < (Screen.width / 2 * -1)) {
                            if (xPosition > Screen.width * -1) {
                                xPosition -= switchSpeed;
                                if (xPosition <= Screen.width * -1) {
                                    xPosition = Screen.width * -1;
                                    currentPage = pageNum;
                                    switchPage = false;
                                }
                            } else if (xPosition == Screen.width * -1) {
                                switchPage = false;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Closes the menu and instantiates the prefab at
    /// "Prefabs/&lt;characterName&gt;/&lt;sticker&gt;". Effectz inserts the Res suffix into the
    /// folder name and keeps the new object as selectedEffect. If the prefab is missing,
    /// Resources.Load returns null and Instantiate throws. Type 2 sizes the GUITexture to the full
    /// screen and type 3 to a 3:4 box of full height; callers here pass only 1 or 2.
    /// </summary>
    void attachSticker(string sticker, int type) {
        showMenu = false;
        imageSaved = false;
        Debug.Log("CharacterName: " + characterName);
        if (characterName == "Effectz") {
                GameObject Sticker = (GameObject)Instantiate(Resources.Load("Prefabs/" + characterName + Res + "/" + sticker));
                selectedEffect = Sticker;
                if (type == 2) {
                    Sticker.guiTexture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
                }
                if (type == 3) {
                    Sticker.guiTexture.pixelInset = new Rect(0f, 0f, Screen.height * 0.75f, Screen.height);
                }
        } else {
                GameObject Sticker = (GameObject)Instantiate(Resources.Load("Prefabs/" + characterName + "/" + sticker));
                if (type == 2)
                {
                    Sticker.guiTexture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
                }
                if (type == 3)
                {
                    Sticker.guiTexture.pixelInset = new Rect(0f, 0f, Screen.height * 0.75f, Screen.height);
                }
        }
    }
    /// <summary>
    /// Collapse tweens each rect's y by ×1.15 (the strip by ×1.13) over 1 s with easeOutExpo. For
    /// example, on a 1280-high screen the button row moves from 1168.6 to 1343.9, off screen.
    /// Restore tweens back to the stored home points. Both directions do nothing while the arrow
    /// tween runs, so tweens never overlap.
    /// </summary>
    void toggleToolbar() {
        if (toolbarState) {
            if (!LeanTween.isTweening(arrowRect)) {
                LeanTween.move(arrowRect, new Vector2(arrowRect.rect.x, arrowRect.rect.y * 1.15f), 1f, new object[] { "ease", LeanTweenType.easeOutExpo });
                LeanTween.move(toolBarRect, new Vector2(toolBarRect.rect.x, toolBarRect.rect.y * 1.13f), 1f, new object[] { "ease", LeanTweenType.easeOutExpo });
                LeanTween.move(buttonRect1, new Vector2(buttonRect1.rect.x, buttonRect1.rect.y * 1.15f), 1f, new object[] { "ease", LeanTweenType.easeOutExpo });
                LeanTween.move(buttonRect2, new Vector2(buttonRect2.rect.x, buttonRect2.rect.y * 1.15f), 1f, new object[] { "ease", LeanTweenType.easeOutExpo });
                LeanTween.move(buttonRect3, new Vector2(buttonRect3.rect.x, buttonRect3.rect.y * 1.15f), 1f, new object[] { "ease", LeanTweenType.easeOutExpo });
                LeanTween.move(buttonRect4, new Vector2(buttonRect4.rect.x, buttonRect4.rect.y * 1.15f), 1f, new object[] { "ease", LeanTweenType.easeOutExpo });
                LeanTween.move(buttonRect5, new Vector2(buttonRect5.rect.x, buttonRect5.rect.y * 1.15f), 1f, new object[] { "ease", LeanTweenType.easeOutExpo });
                toolbarState = false;
            }
        } else if (!toolbarState && !LeanTween.isTweening(arrowRect)) {
            LeanTween.move(arrowRect, arrowOrig, 1f, new object[] { "ease", LeanTweenType.easeOutExpo });
            LeanTween.move(toolBarRect, toolBarOrig, 1f, new object[] { "ease", LeanTweenType.easeOutExpo });
            LeanTween.move(buttonRect1, button1Orig, 1f, new object[] { "ease", LeanTweenType.easeOutExpo });
            LeanTween.move(buttonRect2, button2Orig, 1f, new object[] { "ease", LeanTweenType.easeOutExpo });
            LeanTween.move(buttonRect3, button3Orig, 1f, new object[] { "ease", LeanTweenType.easeOutExpo });
            LeanTween.move(buttonRect4, button4Orig, 1f, new object[] { "ease", LeanTweenType.easeOutExpo });
            LeanTween.move(buttonRect5, button5Orig, 1f, new object[] { "ease", LeanTweenType.easeOutExpo });
            toolbarState = true;
        }
    }
    /// <summary>
    /// Handler for both chooser events: closes the dialog and shows the chosen texture on the
    /// previewer. The imagePath parameter hides the field of the same name, and the field is not
    /// changed.
    /// </summary>
    public void textureLoaded(string imagePath, Texture2D texture) {
        EtceteraAndroid.hideProgressDialog();
        photoPreviewer.guiTexture.texture = texture;
    }

    /// <summary>
    /// Records "error" under "fromButton", then shows the error text in an alert and the log.
    /// </summary>
    public void textureLoadFailed(string error) {
        PlayerPrefs.SetString("fromButton", "error");
        EtceteraAndroid.showAlert("Error Loading Texture.  Did you choose a photo first?", error, "OK");
        Debug.Log("textureLoadFailed: " + error);
    }


	string filePath;
    /// <summary>
    /// PNG of the last saved frame, filled by SavePhoto and read by the two share buttons as
    /// Base64.
    /// </summary>
    byte[] bytes;

    /// <summary>
    /// WaitForEndOfFrame lets the frame finish rendering with the GUI hidden before ReadPixels
    /// copies the whole screen into an RGB24 texture. The PNG bytes are kept in the field, the
    /// texture is destroyed, and the file is written one folder above persistentDataPath. Its path
    /// is stored under "screenShotPath" for the share buttons.
    /// </summary>
    IEnumerator SavePhoto() {
		
        yield return new WaitForEndOfFrame();
        Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        texture.Apply();
        bytes = texture.EncodeToPNG();
        Destroy(texture);
		screenShotPath = Application.persistentDataPath + "/../ScreenShotPath.png";
        PlayerPrefs.SetString("screenShotPath", screenShotPath);
		File.WriteAllBytes (screenShotPath, bytes);

        yield return new WaitForSeconds(0.5f);
        EtceteraAndroid.hideProgressDialog();
        // The share bar appears half a second after writing. hideGUI is set again two seconds
        // later if the bar is still up, so menu and toolbar stay hidden while it is.
        showSocialNetwork = true;
        savingImage = false;
        yield return new WaitForSeconds(2);
        if (showSocialNetwork) {
            hideGUI = true;
        }
    }
    /// <summary>
    /// Hides the share bar, waits for the frame to render without it, then takes a numbered
    /// screenshot. With a relative name, Application.CaptureScreenshot writes under
    /// persistentDataPath on Android, which is where the loop below looks. The loop polls once per
    /// frame with no limit. The full path is stored under "filename".
    /// </summary>
    IEnumerator captureAndEmail() {
        showSocialNetwork = false;
        yield return new WaitForEndOfFrame();
        ScreenShotNumber++;
        filename = "LawakCamera" + ScreenShotNumber + ".png";
        pathToPhoto = Application.persistentDataPath + "/" + filename;
        PlayerPrefs.SetString("filename", pathToPhoto);
        Application.CaptureScreenshot(filename);
        // CaptureScreenshot writes the file later, so the gallery gets it once it exists.
        while (!File.Exists(pathToPhoto)) {
            yield return null;
        }
        EtceteraAndroid.saveImageToGallery(Application.persistentDataPath + "/" + filename, filename);
        EtceteraAndroid.hideProgressDialog();
    }
    /// <summary>
    /// Waits two seconds so the capture can finish, then opens the email composer with pathToPhoto
    /// attached and the body sent as HTML. A frame later it sends "showGUI" to this GameObject's
    /// components and shows the GUI again.
    /// </summary>
    IEnumerator mail() {
        yield return new WaitForSeconds(2);
        EtceteraAndroid.showEmailComposer("somebody@somebody.com", "Subject", "click <a href='http://www.soltaria.example'>here</a> to visit SoltaRia", true, pathToPhoto);
        yield return 0;
        SendMessage("showGUI", true);
        hideGUI = false;
    }
    /// <summary>
    /// Same capture steps as captureAndEmail, then a copy goes to the gallery. After one second
    /// savingImage and showSocialNetwork are both set, so only the share bar is drawn. "fromButton"
    /// is set to "capture" and a success alert is shown.
    /// </summary>
    IEnumerator showGUIandCapture() {
        showSocialNetwork = false;
        yield return new WaitForEndOfFrame();
        ScreenShotNumber++;
        filename = "LawakCamera" + ScreenShotNumber + ".png";
        pathToPhoto = Application.persistentDataPath + "/" + filename;
        PlayerPrefs.SetString("filename", pathToPhoto);
        Application.CaptureScreenshot(filename);
        while (!File.Exists(pathToPhoto)) {
            yield return null;
        }
        EtceteraAndroid.saveImageToGallery(pathToPhoto, filename);
        yield return new WaitForSeconds(1);
        savingImage = true;
        hideGUI = false;
        showMenu = false;
        showSocialNetwork = true;
        PlayerPrefs.SetString("fromButton", "capture");
        EtceteraAndroid.showAlert("Success", "Your image have been saved into gallery", "OK");
        imageSaved = true;
    }
}
