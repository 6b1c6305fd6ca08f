using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: the host's part of the engine. It opens a scene (Main when none is named, as the
/// editor plays the open scene), then turns each typed line into taps, keys and game time, and
/// prints what the screen shows.
/// </summary>
public static class Program {
	const string Usage = "usage: tap NAME | back | wait SECONDS | hunt | hit N";

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "Main");
		Show();
		string line;
		while (!Engine.Quitted && (line = Console.ReadLine()) != null)
		{
			if (!Command(line))
			{
				Console.WriteLine(Usage);
			}
			else if (!Engine.Quitted)
			{
				Show();
			}
		}
	}

	public static void Start(string scene)
	{
		Scenes.Register();
		Engine.Open(scene);
		Engine.Frame();
	}

	/// <summary>
	/// Runs one typed command, and the frames it takes; false, with nothing changed, when the command
	/// is unknown or names what the screen does not show.
	/// </summary>
	public static bool Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		string argument = words.Length == 2 ? words[1] : null;
		if (words.Length > 2)
		{
			return false;
		}
		if (verb == "tap" && argument != null)
		{
			Drawing drawn = Engine.Drawn.FirstOrDefault(drawing => drawing.Kind == "button" && drawing.Name == argument);
			UiButton button = Engine.Find<UiButton>().FirstOrDefault(ui => ui.gameObject.name == argument && ui.gameObject.activeInHierarchy);
			if (drawn != null)
			{
				Engine.Tap(drawn.Rect.x + drawn.Rect.width / 2, drawn.Rect.y + drawn.Rect.height / 2);
			}
			else if (button != null)
			{
				button.onClick();
			}
			else
			{
				return false;
			}
		}
		else if (verb == "back" && argument == null)
		{
			Engine.HoldKey(KeyCode.Escape);
		}
		else if (verb == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds > 0)
		{
			Engine.Run(seconds);
		}
		else if (verb == "hunt" && argument == null && Scenes.Hunts.TryGetValue(Engine.Scene ?? "", out Action hunt))
		{
			hunt();
		}
		else if (verb == "hit" && int.TryParse(argument, out int damage) && Engine.Find<PlayerHealth>().FirstOrDefault() is PlayerHealth health)
		{
			health.TakeDamage(damage);
		}
		else
		{
			return false;
		}
		if (verb != "wait")
		{
			Engine.Frame();
		}
		if (!Engine.SceneDrawn)
		{
			Engine.Frame();
		}
		return true;
	}

	static void Show()
	{
		Console.WriteLine("[" + Engine.Scene + "]");
		foreach (Drawing drawing in Engine.Drawn)
		{
			Console.WriteLine("  " + drawing.Kind + " " + drawing.Name);
		}
		foreach (Text text in Engine.Find<Text>())
		{
			Console.WriteLine("  text " + text.gameObject.name + ": " + text.text);
		}
		foreach (Image image in Engine.Find<Image>())
		{
			Console.WriteLine("  image " + image.gameObject.name + (image.enabled && image.gameObject.activeInHierarchy ? " shown" : " hidden"));
		}
		foreach (UiButton button in Engine.Find<UiButton>())
		{
			if (button.gameObject.activeInHierarchy)
			{
				Console.WriteLine("  uGUI button " + button.gameObject.name);
			}
		}
	}
}
