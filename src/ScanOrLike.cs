/*
 * Shows Like, Scan and Back image buttons whose textures Start loads; Back, or a "Like" flag of 1,
 * opens the photo editing scene, Scan opens the AR scene, and Like requests a page like chosen by
 * the stored character ID.
 */
using UnityEngine;

public class ScanOrLike : MonoBehaviour {

	public GUIStyle Like,Scan,Back;
	// Use this for initialization
	void Start () {
		EtceteraAndroid.hideProgressDialog();

		Like.normal.background = Resources.Load("Buttons/likeFB") as Texture2D;
		Scan.normal.background = Resources.Load("Buttons/scan 1") as Texture2D;
		Back.normal.background = Resources.Load("Buttons/cancel 1") as Texture2D;


	}
	
	void Awake()
	{
		EtceteraAndroid.hideProgressDialog();
	}

	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI()
	{
		// Heights come from the width so the images keep their ratio: at width 1000 this is 400 by
		// 120, the others 400 by 144.
		if(GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.7f, Screen.width*0.4f, Screen.width*0.4f*0.30f), string.Empty, Back))
		{
			EtceteraAndroid.showProgressDialog(string.Empty,"Loading...");
			Application.LoadLevel("EditPhoto_Scene");
		}
		
		// A missing key or an ID matching none of the six names sends no request.
		if(GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.4f, Screen.width*0.4f, Screen.width*0.4f*0.36f), string.Empty, Like))
		{
			//page
			if(PlayerPrefs.GetString("FbCharacterID") == "Froggy")
			{
				FacebookSNS.Instance().LikePage("427503413991807");
			}else if(PlayerPrefs.GetString("FbCharacterID") == "Aditas")
			{
				FacebookSNS.Instance().LikePage("367734776564");
			}
			else if(PlayerPrefs.GetString("FbCharacterID") == "Bepop")
			{
				FacebookSNS.Instance().LikePage("248684035250041");
			}
			else if(PlayerPrefs.GetString("FbCharacterID") == "Vanness")
			{
				FacebookSNS.Instance().LikePage("110946776168");
			}
			else if(PlayerPrefs.GetString("FbCharacterID") == "Xena")
			{
				FacebookSNS.Instance().LikePage("105297446223170");
			}
			else if(PlayerPrefs.GetString("FbCharacterID") == "Zero")
			{
				FacebookSNS.Instance().LikePage("104958376202916");
			}
		}
		
		if(GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.55f, Screen.width*0.4f, Screen.width*0.4f*0.36f), string.Empty, Scan))
		{
			Application.LoadLevel("AR_Scene");
		}
		
		if(PlayerPrefs.GetInt("Like")==1)
		{
			// Clearing the flag first keeps the next visit here from leaving at once.
			PlayerPrefs.SetInt("Like",0);
			Application.LoadLevel("EditPhoto_Scene");			
		}
	}
}
