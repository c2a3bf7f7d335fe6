/*
 * Shows a scan screen: Start clears any loading dialog, shows an unlock alert and skins the styles
 * from Resources, then OnGUI draws top bar, scan frame and "Scan" bar as screen fractions, plus a
 * button back to photo editing.
 */
using UnityEngine;

public class AR_Script : MonoBehaviour {

	public GUIStyle empty,topBar,bottomBar,scan;
	string sourceFrom;
	// Use this for initialization
	void Start () {
		EtceteraAndroid.hideProgressDialog();

		EtceteraAndroid.showAlert("Unlock","Scan the 10th Anniversary Froggy Card to unlock the extra stickers.","OK");
		sourceFrom = "iPadHD";
		topBar.normal.background = Resources.Load("Images/Menu/"+sourceFrom+"/LK_Cancel") as Texture2D;
		bottomBar.normal.background = Resources.Load("Buttons/yellowBar") as Texture2D;
		bottomBar.font = Resources.Load("Fonts/Academic_M54")as Font;
		bottomBar.fontSize = 70;
		bottomBar.alignment = TextAnchor.MiddleCenter;
		scan.normal.background = Resources.Load("Buttons/scan") as Texture2D;
	}
	
	
	void OnGUI()
	{
		GUI.Box(new Rect(0, 0, Screen.width,  Screen.height*0.1f),string.Empty,topBar);
		GUI.Box(new Rect(0, Screen.height*8.5f/10, Screen.width,  Screen.height*1.5f/10),"Scan",bottomBar);
		GUI.Box(new Rect(Screen.width*1f/10,Screen.height*2f/10, Screen.width*8/10,  Screen.height*6f/10),string.Empty,scan);
		// The empty style leaves only the top bar's cancel image visible; the button covers 30% by
		// 8% of the screen at the top-left.
		if(GUI.Button(new Rect(Screen.width * 0.025f,Screen.height * 0.01f,Screen.width * 0.3f, Screen.height * 0.08f),string.Empty, empty))
		{
			EtceteraAndroid.showProgressDialog(string.Empty,"Loading");
			Application.LoadLevel("EditPhoto_Scene");
		}
		
	}
	
}
