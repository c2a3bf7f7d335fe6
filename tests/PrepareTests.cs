using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Edit_Script_2 in prepare, reached from the menu with a picked photo, on a 1080x1920 screen.
public class PrepareTests : PlayerTest
{
	const string Back = "tap 133 1810", Item = "tap 340 1810", Save = "tap 945 1810";
	static readonly string[] Reopen = { "wait 1", "tap 540 1880", "wait 1", Item };

	static GameObject[] Stickers => GameObject.FindGameObjectsWithTag("Stickers");

	void OpenPrepare()
	{
		Start();
		Do("pick " + Photo(30, 40, 0, 255, 0), "wait 0.1");
	}

	[Fact]
	public void OpensThePickedPhotoWithFroggysFramesAndStickers()
	{
		Start();
		PlayerPrefs.SetInt("unlocked", 1);
		Do("pick " + Photo(30, 40, 0, 255, 0), "wait 0.1");
		Assert.Equal("prepare", Engine.scene);
		GUITexture preview = Engine.objects.Single(o => o.guiTexture != null).guiTexture;
		Assert.Equal((30, new Rect(0, 0, 1080, 1920)), (preview.texture.width, preview.pixelInset));

		Assert.Contains("button 54 230 302 103 \"Froggy\" bluebubble", Do(Item, "screen"));
		Do("tap 200 538");
		Do(Reopen);
		Do("tap 545 538");
		Do(Reopen);
		Do("drag 600 900 500 900", "wait 1", "tap 880 1306");
		Assert.Equal(new[] { "Frame2_iPad(Clone)", "Sticker1(Clone)", "Sticker16(Clone)" }, Stickers.Select(s => s.name));
		Assert.Equal(new Rect(0, 0, 1080, 1920), Stickers[0].guiTexture.pixelInset);
		Assert.Equal(new Vector3(1, 1.6f, 1), Stickers[2].transform.localScale);
		// Fingers spreading 240 pixels grow the picked sticker by 0.4, not faster frame by frame.
		Do("pinch 540 960 20 260");
		Assert.Equal(1.4f, Stickers[1].transform.localScale.x, 2);

		Do(Reopen.Take(3).ToArray());
		Do(Save, "wait 0.6");
		Assert.True(File.Exists(Path.Combine(data, "ScreenShotPath.png")));
		// Back within two seconds of the share bar brings the toolbar back, and it stays.
		Assert.Contains("item", Do("tap 135 1810", "wait 2.5", "screen"));
		Do(Save, "wait 0.6");
		Assert.Contains("gallery LawakCamera1.png", Do("tap 956 1810"));
		// The e-mail picture is scaled once.
		Assert.Contains("mail to", Do("wait 1", "tap 750 1810", "wait 2.1"));
		Assert.Equal(864, EtceteraAndroidManager.textureFromFileAtPath(Path.Combine(Files, "LawakCamera2.png")).width);
	}

	[Fact]
	public void BackWithoutSavingAsksAndYesLeaves()
	{
		OpenPrepare();
		Do(Item, "tap 545 538");
		Do(Reopen.Take(3).ToArray());
		Assert.Contains("alert : Back to Menu without saving your image? [Yes] [Not Now]", Do(Back));
		Assert.Equal("back", PlayerPrefs.GetString("fromButton"));
		Do("press Not Now");
		Assert.Equal("prepare", Engine.scene);

		Do(Back);
		GameObject sticker = Assert.Single(Stickers);
		Assert.Contains("scene Menu_Scene", Do("press Yes"));
		Assert.True(sticker == null);
	}

	[Fact]
	public void BackAfterSavingToTheGalleryLeavesAtOnce()
	{
		OpenPrepare();
		Do(Save, "wait 3", "tap 956 1810", "wait 1.1", "tap 135 1810");
		Assert.Equal("prepare", Engine.scene);
		string printed = Do(Back);
		Assert.DoesNotContain("alert", printed);
		Assert.Contains("scene Menu_Scene", printed);
	}

	[Fact]
	public void ALockedTileOpensTheCardScannerAndItsAlertOkChangesNothing()
	{
		OpenPrepare();
		// A touch that ends right of where the swipe starts does not turn the swipe around.
		Assert.Contains("alert : To unlock the extra stickers", Do(Item, "tap 1040 1460", "drag 600 900 500 900", "wait 1"));
		Do("press OK");
		Assert.Equal("prepare", Engine.scene);
		string printed = Do("tap 200 538");
		Assert.Contains("progress Loading Card Scanner", printed);
		Assert.Equal("AR_Scene", Engine.scene);
	}
}
