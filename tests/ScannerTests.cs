/*
 * Checks the scan-or-like page and the card scanner it leads to. Each test reaches them from the
 * editor by swiping its sticker menu to page two and tapping a locked tile. The constants are the
 * page's three buttons and a character head in the sticker menu.
 */
using UnityEngine;
using Xunit;

// AR_Script in AR_Scene and ScanOrLike, reached from the editor's locked tiles, on a 1080x1920 screen.
public class ScannerTests : PlayerTest
{
	const string Like = "tap 540 845", Scan = "tap 540 1133", Back = "tap 540 1409", AditasHead = "tap 453 1780";

	// From the editor's sticker menu, where a head may be tapped first, to a locked tile of page two.
	void OpenScanOrLike(params string[] inMenu)
	{
		OpenEditor();
		Do("tap 340 1823");
		// Any head taps run after the menu opens and before the swipe to page two.
		Do(inMenu);
		Do("drag 600 900 500 900", "wait 1", "tap 200 538");
		Assert.Equal("ScanOrLike", Engine.scene);
	}

	[Fact]
	public void CardScannerOpensWithItsAlertAndItsTopBarGoesBack()
	{
		OpenScanOrLike();
		string printed = Do(Scan, "screen");
		Assert.Equal("AR_Scene", Engine.scene);
		Assert.Contains("alert Unlock: Scan the 10th Anniversary Froggy Card to unlock the extra stickers. [OK]", printed);
		Assert.Contains("box 0 0 1080 192 \"\" LK_Cancel", printed);
		Assert.Contains("box 0 1632 1080 288 \"Scan\" yellowBar", printed);
		Assert.Contains("progress Loading", Do("tap 150 100"));
		Assert.Equal("EditPhoto_Scene", Engine.scene);
	}

	[Fact]
	public void LikeAsksForThePageOfTheStoredCharacterOnly()
	{
		OpenScanOrLike(AditasHead);
		Assert.Contains("facebook like page 367734776564", Do(Like));
		PlayerPrefs.SetString("FbCharacterID", "Effectz");
		// Once FbCharacterID names a different character, Like prints nothing and the page stays.
		Assert.DoesNotContain("facebook", Do(Like));
		Assert.Equal("ScanOrLike", Engine.scene);
	}

	[Fact]
	public void BackReturnsToTheEditor()
	{
		OpenScanOrLike();
		Assert.Contains("progress Loading...", Do(Back));
		Assert.Equal("EditPhoto_Scene", Engine.scene);
	}

	[Fact]
	public void ALikeGoesBackToTheEditorOnce()
	{
		OpenScanOrLike();
		PlayerPrefs.SetInt("Like", 1);
		// A Like flag of 1 sends the page back to the editor and resets it to 0, so the next
		// locked tile reaches the page again instead of bouncing back.
		Do("wait 0.1");
		Assert.Equal("EditPhoto_Scene", Engine.scene);
		Assert.Equal(0, PlayerPrefs.GetInt("Like"));
		Do("tap 340 1823", "drag 600 900 500 900", "wait 1", "tap 200 538", "wait 0.1");
		Assert.Equal("ScanOrLike", Engine.scene);
	}
}
