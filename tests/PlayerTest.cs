using System;
using System.IO;
using StbImageWriteSharp;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the player on a fresh data folder and keeps what it prints.
public abstract class PlayerTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter printed = new StringWriter();
	protected readonly string data = Directory.CreateTempSubdirectory("sticker-camera-test").FullName;

	protected PlayerTest()
	{
		Console.SetOut(printed);
	}

	protected string Files => Path.Combine(data, "files");

	protected void Start(string screen = "1080x1920") => Player.Start("--screen", screen, "--data", data);

	// From the menu through the camera's shutter into the editor, on any screen.
	protected Edit_Script OpenEditor(string screen = "1080x1920")
	{
		Start(screen);
		int w = UnityEngine.Screen.width, h = UnityEngine.Screen.height;
		Do(Tap(.505f * w, .81f * h + .06125f * w), Tap(.5f * w, .881f * h + .078f * w), "wait 0.1");
		return (Edit_Script)UnityEngine.Engine.scripts[0];
	}

	protected static string Tap(float x, float y) => FormattableString.Invariant($"tap {x} {y}");

	// Runs the commands and gives what the player printed while they ran.
	protected string Do(params string[] commands)
	{
		printed.GetStringBuilder().Clear();
		foreach (string command in commands)
			Player.Do(command);
		return printed.ToString();
	}

	// A photo of one colour, as a PNG file in the data folder.
	protected string Photo(int width, int height, byte red, byte green, byte blue)
	{
		var pixels = new byte[width * height * 3];
		for (int i = 0; i < pixels.Length; i += 3)
			(pixels[i], pixels[i + 1], pixels[i + 2]) = (red, green, blue);
		string path = Path.Combine(data, "photo" + width + "x" + height + ".png");
		using (var file = File.Create(path))
			new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, file);
		return path;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(data, true);
	}
}
