// The start: builds the scene, then reads the player's commands from standard input, one a line,
// runs the frames each needs and prints what a player would see.
// Usage: dotnet run --project example -- LEVEL MODE
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

class Program
{
	/// <summary>
	/// Takes the level number and a ModeGame name from the arguments; a missing or bad argument
	/// throws before the loop, since the try below covers only each command.
	/// </summary>
	static void Main(string[] args)
	{
		var scene = new Scene(int.Parse(args[0]), Enum.Parse<ModeGame>(args[1]));
		// One frame runs first so that every script's Awake and Start have run before the first
		// status line is printed.
		Engine.Step();
		Console.WriteLine(Status(scene));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try
			{
				// Each command is followed by 0.4 s of frames, which is 20 steps of 0.02 s, unless
				// it is wait; "wait 1" runs 50 steps.
				float seconds = 0.4f;
				switch (words[0])
				{
					case "down": Input.mousePosition = Point(words); Input.Press(); break;
					case "move": Input.mousePosition = Point(words); break;
					case "up": Input.Release(); break;
					case "key": Input.PressKey(Enum.Parse<KeyCode>(words[1])); break;
					case "ball": scene.Ball(words[1]); break;
					case "chicken": scene.Chicken(); break;
					case "pop": scene.Pop(); break;
					// An event with no second word throws IndexOutOfRangeException, which is
					// reported as an unreadable line; any event name other than Hit or Stop falls
					// to default.
					case "event" when words[1] == "Hit": scene.soundParticle.Hit(); break;
					case "event" when words[1] == "Stop": scene.soundParticle.Stop(); break;
					case "lose": GamePlay.Instance.gameover = true; break;
					case "wait": seconds = float.Parse(words[1], CultureInfo.InvariantCulture); break;
					// An unknown command throws, so no frames run and no status is printed for it.
					default: throw new FormatException();
				}
				Engine.Run(seconds);
				Console.WriteLine(Status(scene));
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.Error.WriteLine("cannot read: " + line);
			}
		}
	}

	/// <summary>
	/// Reads x and y screen pixels from words 1 and 2 with the invariant culture, so "down 540.5
	/// 960" parses with a dot whatever the locale.
	/// </summary>
	static Vector3 Point(string[] words) =>
		new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);

	static string Status(Scene scene)
	{
		// A destroyed chicken compares equal to null and prints as "freed"; otherwise it shows its
		// animator's last state, or "-", and its position.
		var trapped = scene.chickens.Select(c => c == null ? "freed" : (c.anim1.state ?? "-") + " " + c.transform.position);
		return $"t={Time.time:F2} {scene.gamePlay.GameStatus} target={scene.main.TargetCounter}" +
			$" launcher={scene.launcher.transform.localEulerAngles.z:F0} chicken={scene.player.state}" +
			$" trapped=[{string.Join("; ", trapped)}] lamps=[{string.Join(",", scene.Lamps())}]" +
			$" panel={(scene.pause.g.activeSelf ? "on" : "off")} tutorial={(scene.tutorial.gameObject.activeSelf ? scene.tutorial.label.text : "off")}";
	}
}
