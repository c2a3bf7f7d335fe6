/*
 * Shows a camera screen with a translucent bar, a back button and a shutter button, then captures
 * the frame and hands it to the photo-editing scene. Start resets the static snapPhoto flag, loads
 * the button textures and sizes the buttons from the screen. OnGUI draws the buttons until
 * snapPhoto is set, then draws the captured texture full screen. ScreenshotEncode copies the
 * finished frame into texture, has Unity write a PNG, polls until the file exists, stores its path
 * in PlayerPrefs and loads the edit scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Camera_Script : MonoBehaviour {

    public Texture2D greenBar;
    public GUIStyle cameraButton;
    public GUIStyle backButton;
    public Texture2D texture;
    /// <summary>
    /// Static, so its value is shared by every instance; Start sets it back to false each time the
    /// scene starts.
    /// </summary>
    public static bool snapPhoto;
    public float cameraButX;
    public float cameraButY;
    public float cameraButWidth;
    public float cameraButHeight;
    public GUIStyle photoStyle;
	// Use this for initialization
	void Start ()
	{
		EtceteraAndroid.hideProgressDialog ();
        snapPhoto = false;
        greenBar = Resources.Load("Images/PhotoButtons/bar") as Texture2D;
        cameraButton.normal.background = Resources.Load("Images/PhotoButtons/camera_button") as Texture2D;
        backButton.normal.background = Resources.Load("Images/PhotoButtons/back") as Texture2D;
        cameraButX = Screen.width * 0.35f;
        cameraButY = Screen.height * 0.881f;
        cameraButWidth = Screen.width * 0.3f;
        // Height is 52% of width; on a 1080-pixel-wide screen the buttons are 324 by about 168.5.
        cameraButHeight = cameraButWidth * 0.52f;

        PlayerPrefs.SetInt("imageFromGallery", 0);
	}

    public void textureLoaded(string imagePath, Texture2D texture)
    {
          // Only the texture is used; imagePath is ignored.
          photoStyle.normal.background = texture;
    }

    /// <summary>
    /// Reads the whole screen into an RGB24 texture, encodes it as PNG, frees the texture and
    /// writes the bytes under persistentDataPath, returning the full path.
    /// </summary>
    private string saveScreenshotToSDCard()
    {
        //Take the screenshot
        Texture2D screenShotTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        screenShotTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
        byte[] bytes = screenShotTexture.EncodeToPNG();

        // Destroy the Texture2D
        UnityEngine.Object.Destroy(screenShotTexture);

        string strDateTime = DateTime.Now.ToString("yyyyMMddhh:mm:ss") + ".png";

        string path = Path.Combine(Application.persistentDataPath, strDateTime);

        File.WriteAllBytes(path, bytes);
        return path;
    }

    void OnGUI()
    {
        if (snapPhoto == false)
        {
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0.5f);
            GUI.DrawTexture(new Rect(0, Screen.height * 0.85f, Screen.width, Screen.height * 0.2f), greenBar);
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);
            if (GUI.Button(new Rect(Screen.width * 0.02f, cameraButY, cameraButWidth, cameraButHeight), string.Empty, backButton))
            {
                Application.LoadLevel("Menu_Scene");
            }
            if (GUI.Button(new Rect(cameraButX, cameraButY, cameraButWidth, cameraButHeight), string.Empty, cameraButton))
            {
				PlayerPrefs.SetInt("imageFromGallery", 0);
                StartCoroutine(ScreenshotEncode());
                // From the next OnGUI call the buttons are hidden and the texture is drawn
                // instead.
                snapPhoto = true;

            }
        }
        else
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
            
        }
               
    }

    IEnumerator ScreenshotEncode()
    {
        // wait for graphics to render
        yield return new WaitForEndOfFrame();

        // create a texture to pass to encoding
        texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

        // put buffer into texture
		texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        texture.Apply();

        // take screenshot
		string fileName = "lawak" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".png";
		Application.CaptureScreenshot(fileName);

		EtceteraAndroid.showProgressDialog("", "Processing Image");

        string imagePath = Application.persistentDataPath + "/" + fileName;

		// The file is written outside this coroutine, so this loop checks once per frame until it
		// appears.
		while (!File.Exists (imagePath))
		{
			Debug.Log("Saving");
			yield return null;
		}

		EtceteraAndroid.hideProgressDialog();

		// load string
		PlayerPrefs.SetString("imagePathway", imagePath);

		EtceteraAndroid.showProgressDialog("", "Loading Resources...");

        // The image path is saved under "imagePathway" first, so it is stored before the scene
        // changes.
        Application.LoadLevel("EditPhoto_Scene");

    }
}
