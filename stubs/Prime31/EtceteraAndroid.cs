// Stand-in for Prime31's Etcetera Android plugin: the phone's dialogs, gallery and mail composer, each reported in a line.
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Instead of native phone UI, calls go to standard output and files under the data folder;
/// alertButtons keeps the latest alert's buttons, replaced by each showAlert, for
/// EtceteraAndroidManager.alertButtonClicked to match and clear.
/// </summary>
public static class EtceteraAndroid
{
	internal static string[] alertButtons = new string[0];
	static bool progressShown;

	public static void showProgressDialog(string title, string message)
	{
		progressShown = true;
		Console.WriteLine("progress " + message);
	}

	public static void hideProgressDialog()
	{
		if (progressShown)
			Console.WriteLine("progress hidden");
		progressShown = false;
	}

	public static void showAlert(string title, string message, string positiveButton) => showAlert(title, message, positiveButton, null);

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		alertButtons = negativeButton == null ? new[] { positiveButton } : new[] { positiveButton, negativeButton };
		Console.WriteLine("alert " + title + ": " + message + " [" + string.Join("] [", alertButtons) + "]");
	}

	public static void showToast(string text, bool useShortDuration) => Console.WriteLine("toast " + text);

	// Scales the image file in place; a missing or unreadable file is left as it is.
	public static void scaleImageAtPath(string pathToImage, float scale)
	{
		Texture2D image = EtceteraAndroidManager.textureFromFileAtPath(pathToImage);
		if (image == null)
		{
			Debug.Log("scaleImageAtPath: no image at " + pathToImage);
			return;
		}
		var scaled = new Texture2D(Math.Max(1, (int)(image.width * scale)), Math.Max(1, (int)(image.height * scale)));
		Engine.Draw(image, new Rect(0, 0, scaled.width, scaled.height), scaled);
		File.WriteAllBytes(pathToImage, scaled.EncodeToPNG());
	}

	// Copies the file into Gallery/ in the data folder.
	public static void saveImageToGallery(string pathToPhoto, string title)
	{
		if (!File.Exists(pathToPhoto))
		{
			Debug.Log("saveImageToGallery: no file at " + pathToPhoto);
			return;
		}
		string gallery = Path.Combine(Engine.dataPath, "Gallery");
		Directory.CreateDirectory(gallery);
		File.Copy(pathToPhoto, Path.Combine(gallery, title), true);
		Console.WriteLine("gallery " + title);
	}

	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML, string attachmentFilePath) =>
		Console.WriteLine("mail to " + toAddress + " \"" + subject + "\" attachment " + attachmentFilePath);
}
