/*
 * Runs a portrait-only Android main menu. Start loads the button textures, clears any leftover
 * progress dialog and adds a full-screen background chosen by screen height. OnGUI draws three
 * buttons that open the camera scene, an external page or the tutorial scene. Album and photo
 * chooser results both reach textureLoaded, which is subscribed in OnEnable and removed in
 * OnDisable. A portrait image has its path saved to PlayerPrefs before the "prepare" scene loads,
 * while a landscape one raises an alert.
 */
using UnityEngine;
using Prime31;

public class Menu_Script : MonoBehaviourGUI
{
	private string imagePath;

	//CSS
	public GUIStyle cameraButton;
	public GUIStyle galleryButton;
	public GUIStyle fbButton;
	public GUIStyle helpButton;
	
	public DeviceOrientation dev_Orientation;
	GameObject menu_BG;
	
	void OnEnable ()
	{
		// Both chooser events share one handler, so album and camera photos pass the same portrait
		// check.
		EtceteraAndroidManager.albumChooserSucceededEvent += textureLoaded;
		EtceteraAndroidManager.photoChooserSucceededEvent += textureLoaded;
	}

	void OnDisable ()
	{
		EtceteraAndroidManager.albumChooserSucceededEvent -= textureLoaded;
		EtceteraAndroidManager.photoChooserSucceededEvent -= textureLoaded;
	}


	// Use this for initialization
	void Start()
	{
		fbButton.normal.background = Resources.Load("Buttons/FB") as Texture2D;
		helpButton.normal.background = Resources.Load("Buttons/help") as Texture2D;
		
		EtceteraAndroid.hideProgressDialog();
		Screen.orientation = ScreenOrientation.Portrait;

		PlayerPrefs.SetInt("fromAR", 0);
		
		menu_BG = Instantiate(Resources.Load("Prefabs/menu_BG")) as GameObject;
		menu_BG.guiTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		
		// Three height ranges pick the cover: a height of 1280 gets the 1280x800 image, and
		// exactly 800 gets the 800x480 image.
		if (Screen.height >= 1920)
        {
            menu_BG.guiTexture.texture = Resources.Load("Images/Menu/Cover 1920x1200") as Texture2D;
        }
        if (Screen.height > 800 && Screen.height < 1920)
        {
            menu_BG.guiTexture.texture = Resources.Load("Images/Menu/Cover 1280x800") as Texture2D;
        }
        if (Screen.height <= 800)
        {
            menu_BG.guiTexture.texture = Resources.Load("Images/Menu/Cover 800x480") as Texture2D;
        }
		
		cameraButton.normal.background = Resources.Load("Buttons/camera_btn_iPadBig") as Texture2D;
	}

	void Update(){
	
		Screen.orientation = ScreenOrientation.Portrait;
		
		// This is re-applied every frame so the background keeps filling the screen if its size
		// changes.
		menu_BG.guiTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
	}

	void OnGUI()
	{
		// The height is derived from the width to keep the aspect ratio: on a 720-wide screen the
		// button is 252 wide and about 88 tall.
		if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.81f, Screen.width * 0.35f, Screen.width * (0.35f * 0.35f)), 
		               string.Empty, cameraButton ))
		{
			//Load Instruction
			PlayerPrefs.SetString("Orientation","Potrait");
			EtceteraAndroid.showProgressDialog(string.Empty, "Loading Camera");
			Application.LoadLevel("Camera_Scene");
		}
		
		// On a 720-wide screen this button is about 79 wide and 101 tall.
		if (GUI.Button(new Rect(Screen.width * 0.83f, Screen.height * 0.89f, Screen.width * 0.11f, Screen.width * (0.11f * 1.27f)), string.Empty, fbButton))
		{
			Application.OpenURL ("https://www.facebook.com/SamplePage");
		}

		if (GUI.Button(new Rect(Screen.width * 0.70f, Screen.height * 0.89f, Screen.width * 0.11f, Screen.width * (0.11f * 1.27f)), string.Empty, helpButton))
		{
			Application.LoadLevel("Tutorial_Scene");
		}
	}
	void textureLoaded( string imagePath, Texture2D texture ){
		
		//Image Orientation
		if(texture.width > texture.height){
			
			//Landscape orientation
			EtceteraAndroid.showAlert("Error","Please choose potrait photo","OK");
			
		}else{
			
			//Potrait orientation
			this.imagePath = imagePath;
			
			//Load Instruction
			EtceteraAndroid.showProgressDialog(string.Empty,"Loading Image");
			// The next scene receives the chosen path through the "imagePathway" key.
			PlayerPrefs.SetString("imagePathway",imagePath);
			Application.LoadLevel("prepare");
			
		}
	}
}
