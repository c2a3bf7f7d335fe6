/*
 * Checks the start menu of a freshly started player: the cover picked for the screen, the buttons
 * that load a scene or print a page link, and the photo chooser. Each check reads the scene name
 * or the text printed while the commands ran.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : PlayerTest
{
	/// <summary>
	/// The cover follows the height: 1920 gets the 1920x1200 cover, but 1919 already gets the
	/// 1280x800 one.
	/// </summary>
	[Theory]
	[InlineData("1200x1920", "Cover 1920x1200")]
	[InlineData("1080x1919", "Cover 1280x800")]
	[InlineData("480x800", "Cover 800x480")]
	public void OpensInPortraitWithTheCoverForTheScreenHeight(string screen, string cover)
	{
		Start(screen);
		GUITexture background = Engine.objects.Single(o => o.guiTexture != null).guiTexture;
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
		Assert.Equal(cover, background.texture.name);
		Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), background.pixelInset);
	}

	[Fact]
	public void CameraButtonLoadsTheCamera()
	{
		Start();
		string printed = Do("tap 545 1620");
		Assert.Contains("progress Loading Camera", printed);
		Assert.Equal("Camera_Scene", Engine.scene);
	}

	[Fact]
	public void FacebookButtonOpensThePage()
	{
		Start();
		Assert.Contains("url https://www.facebook.com/SamplePage", Do("tap 955 1780"));
		Assert.Equal("Menu_Scene", Engine.scene);
	}

	[Fact]
	public void HelpButtonLoadsTheTutorial()
	{
		Start();
		Assert.Contains("scene Tutorial_Scene", Do("tap 815 1780"));
	}

	[Fact]
	public void OnlyAPortraitPhotoFromTheChooserIsOpened()
	{
		Start();
		// A 40x30 photo is wider than tall and is refused; the 30x40 one below goes on to prepare.
		Assert.Contains("alert Error: Please choose potrait photo [OK]", Do("pick " + Photo(40, 30, 0, 0, 255)));
		Assert.Equal("Menu_Scene", Engine.scene);

		string photo = Photo(30, 40, 255, 0, 0);
		string printed = Do("pick " + photo);
		Assert.Contains("progress Loading Image", printed);
		Assert.Equal("prepare", Engine.scene);
		Assert.Equal(photo, PlayerPrefs.GetString("imagePathway"));
	}
}
