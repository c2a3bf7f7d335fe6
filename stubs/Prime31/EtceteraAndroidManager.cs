// Stand-in for Prime31's EtceteraAndroidManager: the plugin's events, raised when the phone does its part.
using System;
using UnityEngine;

public static class EtceteraAndroidManager
{
	public static event Action<string, Texture2D> albumChooserSucceededEvent;
	public static event Action<string, Texture2D> photoChooserSucceededEvent;
	public static event Action<string> alertButtonClickedEvent;

	// The decoded image file, or null when it is missing or unreadable.
	public static Texture2D textureFromFileAtPath(string filePath) => Texture2D.Decode(filePath, System.IO.Path.GetFileName(filePath));

	// The album chooser returns the photo the user picked.
	public static void albumChooserSucceeded(string path) => albumChooserSucceededEvent?.Invoke(path, textureFromFileAtPath(path));

	// The user presses a button of the open alert; false when no open alert has it.
	public static bool alertButtonClicked(string positiveButton)
	{
		if (Array.IndexOf(EtceteraAndroid.alertButtons, positiveButton) < 0)
			return false;
		EtceteraAndroid.alertButtons = new string[0];
		alertButtonClickedEvent?.Invoke(positiveButton);
		return true;
	}
}
