/*
 * Drives the photo editor with tap, drag and wait commands at fixed coordinates, then checks the
 * scene name, the printed screen dump, PlayerPrefs and the editor's own fields. Every test goes
 * through OpenEditor, which walks from the menu through the camera's shutter. Added stickers are
 * counted through the objects tagged Stickers. The toolbar slides away after each one, so Reopen
 * must run before the next pick.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Edit_Script in EditPhoto_Scene, on a 1080x1920 screen unless a test says otherwise.
public class EditorTests : PlayerTest
{
	/// <summary>
	/// Arrow sits at y 1640 while the toolbar shows; once the toolbar has slid down, the arrow is
	/// tapped at y 1880 instead. Back and Item are toolbar buttons at y 1823.
	/// </summary>
	const string Arrow = "tap 540 1640", HiddenArrow = "tap 540 1880", Back = "tap 133 1823", Item = "tap 340 1823";
	const string Close = "tap 150 100", FirstTab = "tap 205 280", EffectzTab = "tap 551 280", GreetzTab = "tap 896 280";
	const string Swipe = "drag 600 900 500 900";

	/// <summary>
	/// Searches the scene on every read, and the indexed checks below take the stickers to come
	/// back in the order they were added.
	/// </summary>
	static GameObject[] Stickers => GameObject.FindGameObjectsWithTag("Stickers");

	// The tile of page one at a column and row from 0 to 2.
	static string Tile(int column, int row) => Tap(new[] { 200, 545, 880 }[column], new[] { 538, 922, 1306 }[row]);

	// After a sticker was added the toolbar is away: once its slide is over, bring it back and open the menu again.
	static readonly string[] Reopen = { "wait 1", HiddenArrow, "wait 1", Item };

	/// <summary>
	/// Res follows the screen height: 1920, 1232 and 1280 give themselves, while 1184 gives an
	/// empty string.
	/// </summary>
	[Theory]
	[InlineData("1080x1920", "1920")]
	[InlineData("800x1232", "1232")]
	[InlineData("720x1280", "1280")]
	[InlineData("720x1184", "")]
	public void OpensThePhotoFullScreenWithFroggysStickers(string screen, string res)
	{
		Edit_Script editor = OpenEditor(screen);
		GUITexture preview = Engine.objects.Single(o => o.guiTexture != null).guiTexture;
		Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), preview.pixelInset);
		Assert.Equal(Screen.width, preview.texture.width);
		Assert.Equal(res, typeof(Edit_Script).GetField("Res", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor));
		Assert.Equal("Froggy", PlayerPrefs.GetString("FromCharacter"));
		Assert.Equal("Froggy", editor.characterName);
		Assert.Same(Resources.Load("Images/Stickers_Menu/Froggy/18"), editor.Menu_Sticker18.normal.background);
	}

	[Fact]
	public void ArrowSlidesTheToolbarAndItsButtonsWaitForTheSlide()
	{
		OpenEditor();
		// A tap on the back button's spot right after the arrow, before the one-second slide ends,
		// must not leave the editor.
		Do(Arrow, "tap 133 1890");
		Assert.Equal("EditPhoto_Scene", Engine.scene);
		Assert.Contains("button 41 2016 184 141 \"\" back", Do("wait 1", "screen"));

		Do(HiddenArrow, Back);
		Assert.Equal("EditPhoto_Scene", Engine.scene);
		// Shown again, the back button spans y 1753 to 1894, so Back at 1823 hits it once the
		// slide is over.
		Assert.Contains("button 41 1753 184 141 \"\" back", Do("wait 1", "screen"));
		Do(Back);
		Assert.Equal("Menu_Scene", Engine.scene);
	}

	[Fact]
	public void StickerMenuSwitchesTabsAndCharacters()
	{
		Edit_Script editor = OpenEditor();
		Assert.Contains("box 0 0 1080 192 \"\" LK_Cancel", Do(Item, "screen"));

		Do(EffectzTab);
		Assert.Equal(("Effectz", 2, "bluebubble"), (editor.characterName, editor.menu_num, editor.TopButton2.normal.background.name));
		Assert.Same(Resources.Load("Images/Stickers_Menu/Effectz/01"), editor.Menu_Sticker1.normal.background);
		// A head tapped on the Greetz tab sets the character but leaves FbCharacterID empty,
		// unlike the head tapped next.
		Do(GreetzTab, "tap 270 1780");
		Assert.Equal(("Vanness", 1, "bluebubble"), (editor.characterName, editor.menu_num, editor.TopButton1.normal.background.name));
		Assert.Equal(string.Empty, PlayerPrefs.GetString("FbCharacterID"));

		Do("tap 453 1780");
		Assert.Equal("Aditas", PlayerPrefs.GetString("FbCharacterID"));
		Assert.Same(Resources.Load("Images/Stickers_Menu/Aditas/01"), editor.Menu_Sticker1.normal.background);
		Do(FirstTab);
		Assert.Equal("Froggy", editor.button1_name);

		Assert.DoesNotContain("LK_Cancel", Do(Close, "screen"));
	}

	[Fact]
	public void PageTwoIsLockedUntilItsCharacterIsUnlocked()
	{
		OpenEditor();
		// A touch that ends right of where the swipe starts does not turn the swipe around.
		Do(Item, "tap 1040 1460");
		string printed = Do(Swipe, "wait 1", "screen");
		Assert.Contains("alert : To unlock the extra stickers", printed);
		Assert.Contains("button 65 403 270 270 \"\" Lock", printed);
		Assert.Equal("unlock", PlayerPrefs.GetString("fromButton"));
		printed = Do(Tile(0, 0));
		Assert.Contains("progress Loading Card Scanner", printed);
		Assert.Equal("ScanOrLike", Engine.scene);

		PlayerPrefs.SetInt("Unlock_Froggy", 1);
		// The tap at 540 1422 falls on the scanner page's back button, and the wait lets the
		// editor load before the menu opens.
		Do("tap 540 1422", "wait 0.1", Item);
		Assert.DoesNotContain("alert", Do(Swipe, "wait 1"));
		Do(Tile(2, 2));
		Assert.Single(Stickers);
		Assert.Equal("EditPhoto_Scene", Engine.scene);
	}

	[Fact]
	public void StickersAddByTheirKind()
	{
		Edit_Script editor = OpenEditor();
		Do(Item, Tile(1, 0));
		GameObject character = Assert.Single(Stickers);
		Assert.Equal(new Vector3(1, 1.6f, 1), character.transform.localScale);
		Assert.Null(character.guiTexture);
		Assert.DoesNotContain("LK_Cancel", Do("screen"));

		Do(Reopen);
		Do(EffectzTab, Tile(0, 0));
		Assert.Equal(new Rect(0, 0, 1080, 1920), Stickers[1].guiTexture.pixelInset);
		Do(Reopen);
		Do(Tile(2, 1));
		Assert.Null(Stickers[2].guiTexture);

		Do(Reopen);
		// Row 1, column 0 is the fourth tile counted row by row, and Effect_ID comes out as 4.
		Do(GreetzTab, Tile(0, 1));
		Assert.Equal(4, editor.Effect_ID);
		Assert.Equal(4, Stickers.Length);
	}

	[Fact]
	public void BackReturnsToTheMenu()
	{
		OpenEditor();
		Assert.Contains("scene Menu_Scene", Do(Back));
	}

	[Fact]
	public void BackFromTheCardScannerOpensPageTwo()
	{
		Start();
		// With fromAR set, the path from the menu through the shutter opens the editor on page two
		// with a success toast, and the flag is reset to 0.
		PlayerPrefs.SetInt("fromAR", 1);
		string printed = Do("tap 545 1620", "tap 540 1760", "wait 1", "screen");
		Assert.Contains("toast Success! You have unlocked the extra stickers.", printed);
		Assert.Contains("button 65 403 270 270 \"\" Lock", printed);
		Assert.Contains("alert : To unlock the extra stickers", printed);
		Assert.Equal(0, PlayerPrefs.GetInt("fromAR"));
	}
}
