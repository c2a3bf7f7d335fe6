// The start: does what the Unity player does on the phone, with the user's touches read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Player
{
	// Each scene and its script; the scenes outside this project hold nothing.
	static readonly Dictionary<string, Type> scenes = new Dictionary<string, Type>
	{
		["Menu_Scene"] = typeof(Menu_Script),
		["Camera_Scene"] = typeof(Camera_Script),
		["EditPhoto_Scene"] = typeof(Edit_Script),
		["prepare"] = typeof(Edit_Script_2),
		["AR_Scene"] = typeof(AR_Script),
		["ScanOrLike"] = typeof(ScanOrLike),
		["Tutorial_Scene"] = null,
		["SocialNetwork"] = null,
		["twitter"] = null,
	};

	public static void Main(string[] args)
	{
		Start(args);
		for (string line; (line = Console.ReadLine()) != null;)
			Do(line);
	}

	// Options: --screen WxH (1080x1920), --data DIR (a folder in the system temp folder).
	public static void Start(params string[] args)
	{
		string screen = "1080x1920", data = Path.Combine(Path.GetTempPath(), "StickerCamera");
		for (int i = 0; i + 1 < args.Length; i += 2)
			if (args[i] == "--screen")
				screen = args[i + 1];
			else if (args[i] == "--data")
				data = args[i + 1];
		string[] size = screen.Split('x');
		Engine.Start(int.Parse(size[0]), int.Parse(size[1]), data, scenes, "Menu_Scene");
		Engine.Frame();
	}

	// One command; coordinates are screen pixels from the top-left. Each command ends with an idle frame.
	public static void Do(string command)
	{
		string[] words = command.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		float[] n;
		try
		{
			n = words[0] == "pick" || words[0] == "press" ? null : rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		}
		catch (FormatException)
		{
			n = null;
		}
		switch (words[0])
		{
			case "tap" when n?.Length == 2:
				Gesture(0, t => new[] { At(n[0], n[1]) });
				break;
			case "drag" when n?.Length == 4:
				Gesture(10, t => new[] { At(n[0] + (n[2] - n[0]) * t, n[1] + (n[3] - n[1]) * t) });
				break;
			case "pinch" when n?.Length == 4 || n?.Length == 5:
				Gesture(10, t =>
				{
					double apart = (n[2] + (n[3] - n[2]) * t) / 2, turn = (n.Length == 5 ? n[4] : 0) * t * Math.PI / 180;
					var half = new Vector2((float)(apart * Math.Cos(turn)), (float)(apart * Math.Sin(turn)));
					return new[] { At(n[0], n[1]) - half, At(n[0], n[1]) + half };
				});
				break;
			case "pick" when rest != string.Empty:
				Engine.Run(() => EtceteraAndroidManager.albumChooserSucceeded(rest));
				break;
			case "press" when rest != string.Empty:
				if (!EtceteraAndroidManager.alertButtonClicked(rest))
					Console.WriteLine("no open alert has the button " + rest);
				break;
			case "wait" when n?.Length == 1:
				for (int i = 0; i < Math.Round(n[0] * 60); i++)
					Engine.Frame();
				break;
			case "screen":
				foreach (string drawn in GUI.drawn)
					Console.WriteLine(drawn);
				break;
			default:
				Console.WriteLine("commands: tap X Y | drag X1 Y1 X2 Y2 | pinch X Y FROM TO [DEGREES] | pick FILE | press BUTTON | wait SECONDS | screen");
				return;
		}
		Engine.Frame();
	}

	// Unity counts touch positions from the bottom-left.
	static Vector2 At(float x, float y) => new Vector2(x, Screen.height - y);

	// Fingers down in one frame, moved in steps over the next ones, and lifted; at(t) places them at fraction t of the way.
	static void Gesture(int steps, Func<float, Vector2[]> at)
	{
		Vector2[] last = at(0);
		Engine.Frame(last.Select(p => new Touch { position = p, phase = TouchPhase.Began }).ToArray());
		for (int i = 1; i <= steps; i++)
		{
			Vector2[] now = at((float)i / steps);
			Engine.Frame(now.Select((p, k) => new Touch { position = p, deltaPosition = p - last[k], phase = TouchPhase.Moved }).ToArray());
			last = now;
		}
		Engine.Frame(last.Select(p => new Touch { position = p, phase = TouchPhase.Ended }).ToArray());
	}
}
