using System.IO;
using UnityEngine;
using Xunit;

public class CameraTests : PlayerTest
{
	[Fact]
	public void BackReturnsToTheMenu()
	{
		Start();
		Do("tap 545 1620");
		Assert.Contains("scene Menu_Scene", Do("tap 184 1776"));
	}

	[Fact]
	public void ShutterCapturesTheScreenAndOpensItInTheEditor()
	{
		Start();
		Do("tap 545 1620");
		string printed = Do("tap 540 1760");
		string photo = Assert.Single(Directory.GetFiles(Files, "lawak*.png"));
		Assert.Contains("progress Processing Image\nprogress hidden\n", printed);
		Assert.Equal("EditPhoto_Scene", Engine.scene);
		Assert.Equal(photo, PlayerPrefs.GetString("imagePathway"));
		Assert.Equal(1080, EtceteraAndroidManager.textureFromFileAtPath(photo).width);

		// A second photo in the same minute gets a file of its own, so the editor is not handed the first.
		Do("tap 130 1820", "tap 545 1620", "tap 540 1760");
		Assert.Equal(2, Directory.GetFiles(Files, "lawak*.png").Length);
		Assert.NotEqual(photo, PlayerPrefs.GetString("imagePathway"));
	}
}
