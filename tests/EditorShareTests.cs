/*
 * Runs Edit_Script through Player commands and checks the stickers, files, preferences and printed
 * text that result. Each test opens the editor with OpenEditor from PlayerTest, then sends
 * commands through Do, which returns text that the asserts search. The constants name tap points,
 * and ShowToolbar and Reopen are command sequences shared between steps.
 */
using System.IO;
using System.Linq;
using StbImageSharp;
using UnityEngine;
using Xunit;

// Edit_Script's touch, delete, reset, save and share bar, on a 1080x1920 screen.
public class EditorShareTests : PlayerTest
{
	/// <summary>
	/// Tap points are screen pixels from the top-left, as Player.Do takes them; Item, Delete, Reset
	/// and Save share the row at y 1823, and the share bar's buttons share the row at y 1810.
	/// </summary>
	const string Item = "tap 340 1823", Delete = "tap 740 1823", Reset = "tap 540 1823", Save = "tap 945 1823";
	const string ShareBack = "tap 135 1810", Email = "tap 750 1810", Gallery = "tap 956 1810";
	static readonly string[] ShowToolbar = { "wait 1", "tap 540 1880", "wait 1" };
	/// <summary>
	/// Reopen runs ShowToolbar and then taps Item.
	/// </summary>
	static readonly string[] Reopen = ShowToolbar.Append(Item).ToArray();

	/// <summary>
	/// The lookup runs again on each read, and Destroy takes an object out of Engine.objects, so
	/// deleted stickers no longer appear here.
	/// </summary>
	static GameObject[] Stickers => GameObject.FindGameObjectsWithTag("Stickers");

	/// <summary>
	/// Each axis is compared to two decimal places, which leaves room for float error piling up
	/// over many gesture frames.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 2);
		Assert.Equal(expected.y, actual.y, 2);
		Assert.Equal(expected.z, actual.z, 2);
	}

	// The colour in the middle of a PNG file.
	static (byte, byte, byte) Middle(string png)
	{
		ImageResult image = ImageResult.FromMemory(File.ReadAllBytes(png), ColorComponents.RedGreenBlueAlpha);
		// This is the byte index of the middle pixel, at four bytes a pixel with the top row
		// first; for a 1080x1920 image it is (960 * 1080 + 540) * 4 = 4149360.
		int i = (image.Height / 2 * image.Width + image.Width / 2) * 4;
		return (image.Data[i], image.Data[i + 1], image.Data[i + 2]);
	}

	[Fact]
	public void TouchPicksDragsPinchesAndTurnsASticker()
	{
		OpenEditor();
		Do(Item, "tap 200 538");
		Do(Reopen);
		Do("tap 545 538");
		GameObject first = Stickers[0], second = Stickers[1];

		// Each pinch centres on 540 960 and spreads the fingers from 20 to 260 pixels apart over
		// ten moved frames, and it runs six times over.
		Do(Enumerable.Repeat("pinch 540 960 20 260", 6).ToArray());
		Near(new Vector3(3, 4.8f, 3), first.transform.localScale);
		Assert.Equal((1f, 2f), (first.transform.position.z, second.transform.position.z));

		Do("drag 540 960 940 560");
		Near(new Vector3(2.5f, 2.5f, 1), first.transform.position);

		// The fifth number turns the fingers 30 degrees while they close from 300 to 100 pixels
		// apart.
		Do("pinch 1020 480 300 100 30");
		Near(new Vector3(2.67f, 4.27f, 2.67f), first.transform.localScale);
		// For a turn about z alone, rotation.z is the sine of half the angle, as Quaternion.Axis
		// builds it, so 15 here means a 30 degree turn.
		Assert.Equal(15, System.Math.Asin(first.transform.rotation.z) * 180 / System.Math.PI, 1);

		Do("pinch 540 960 20 260");
		Assert.InRange(second.transform.localScale.x, 1.1f, 1.9f);
		Do("pinch 540 960 200 20", "pinch 540 960 200 20");
		Near(new Vector3(1, 1.6f, 1), second.transform.localScale);
		Assert.Equal((2f, 1f), (first.transform.position.z, second.transform.position.z));

		// After a Greetz sticker was added, the first sticker still keeps its own aspect.
		Do(Reopen);
		Do("tap 896 280", "tap 200 922", "pinch 1000 480 20 260");
		Near(new Vector3(3, 4.8f, 3), first.transform.localScale);
	}

	[Fact]
	public void DeleteRemovesThePickedStickerOrTheLastEffectWithEffectzAndResetRemovesAll()
	{
		OpenEditor();
		Do(Item, "tap 200 538");
		Do(Reopen);
		Do("tap 545 538", "tap 540 960");
		GameObject second = Stickers[1];
		Do(ShowToolbar);
		Do(Delete);
		// Sequence equality means the second sticker is the only one left.
		Assert.Equal(new[] { second }, Stickers);

		Do(Item, "tap 551 280", "tap 200 538");
		Do(ShowToolbar);
		Do(Delete);
		// When the tap at 551 280 comes between adding and deleting, Delete takes no sticker.
		Assert.Equal(new[] { second }, Stickers);

		Do(Item, "tap 545 538");
		Do(ShowToolbar);
		Do(Reset);
		Assert.Empty(Stickers);
	}

	[Fact]
	public void SaveWritesThePictureWithoutTheGuiAndShowsTheShareBar()
	{
		OpenEditor();
		// The picked photo's colour, 255 0 0, is what Middle must read back from the saved
		// picture.
		Do("pick " + Photo(30, 40, 255, 0, 0));
		// wait 0.6 runs Math.Round(0.6 * 60) = 36 frames before screen lists what the last frame
		// drew.
		string printed = Do(Save, "wait 0.6", "screen");
		string saved = Path.Combine(data, "ScreenShotPath.png");
		Assert.Contains("progress Saving Image\nprogress hidden\n", printed);
		// A GUI.Draw record gives the kind, then x, y, width and height rounded to whole pixels,
		// then the quoted text and the background texture's name.
		Assert.Contains("button 659 1740 184 141 \"\" emailbutton", printed);
		Assert.DoesNotContain("itemBar", printed);
		Assert.Equal(saved, Path.GetFullPath(PlayerPrefs.GetString("screenShotPath")));
		Assert.Equal(((byte)255, (byte)0, (byte)0), Middle(saved));

		// Back within two seconds of the share bar brings the toolbar back, and it stays.
		Assert.Contains("item", Do(ShareBack, "wait 2.5", "screen"));
		Do(Item, "drag 600 900 500 900", "wait 1", "tap 200 538");
		// Clearing imagePathway leaves the editor without a photo, so the next taps must not print
		// an exception and Save must raise the alert.
		PlayerPrefs.SetString("imagePathway", string.Empty);
		Assert.DoesNotContain("exception", Do("tap 540 1422", "wait 0.1"));
		Assert.Contains("alert Load Photo Texture Error: You have to choose a photo before loading [OK]", Do(Save));
	}

	[Theory]
	[InlineData("tap 340 1810", "SocialNetwork")]
	[InlineData("tap 545 1810", "twitter")]
	public void FacebookAndTwitterTakeTheSavedPicture(string button, string scene)
	{
		OpenEditor();
		Do(Save, "wait 0.6");
		string saved = Path.Combine(data, "ScreenShotPath.png");
		byte[] png = File.ReadAllBytes(saved);
		Assert.Contains("progress Loading", Do(button));
		Assert.Equal(scene, Engine.scene);
		// The saved PNG's bytes, Base64 encoded, are passed on in the Bytes preference.
		Assert.Equal(System.Convert.ToBase64String(png), PlayerPrefs.GetString("Bytes"));
		// 864 is 80% of the 1080 pixel screen width.
		Assert.Equal(864, EtceteraAndroidManager.textureFromFileAtPath(saved).width);
	}

	[Fact]
	public void EmailSavesANumberedPictureAndOpensTheComposerWithIt()
	{
		Edit_Script editor = OpenEditor();
		Do(Save, "wait 0.6");
		string printed = Do(Email, "wait 2.1");
		string picture = Path.Combine(Files, "LawakCamera1.png");
		Assert.Contains("gallery LawakCamera1.png", printed);
		Assert.EndsWith("mail to somebody@somebody.com \"Subject\" attachment " + picture + "\n", printed);
		Assert.Equal(864, EtceteraAndroidManager.textureFromFileAtPath(picture).width);
		Assert.True(File.Exists(Path.Combine(data, "Gallery", "LawakCamera1.png")));
		// Component.SendMessage logs this when no behaviour on the object has the method, so
		// showGUI reached no script, and yet hideGUI ends false.
		Assert.Contains("SendMessage showGUI has no receiver", File.ReadAllText(Path.Combine(data, "Player.log")));
		Assert.False(editor.hideGUI);
	}

	[Fact]
	public void GallerySavesTheNextNumberedPictureAcrossARestart()
	{
		Edit_Script editor = OpenEditor();
		Do(Save, "wait 0.6");
		Assert.Contains("gallery LawakCamera1.png", Do(Gallery));
		string printed = Do("wait 1", "screen");
		Assert.Contains("alert Success: Your image have been saved into gallery [OK]", printed);
		Assert.Contains("emailbutton", printed);
		Assert.True(editor.imageSaved);
		Assert.Contains("item", Do(ShareBack, "screen"));

		// The number carries over when the editor is opened again, so the second gallery picture
		// is LawakCamera2.
		editor = OpenEditor();
		Do(Save, "wait 0.6");
		Assert.Contains("gallery LawakCamera2.png", Do(Gallery));
		Assert.True(File.Exists(Path.Combine(data, "Gallery", "LawakCamera2.png")));
	}
}
