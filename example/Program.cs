// The example host: plays the engine's part in text mode. It loads the scenes, runs the frames,
// reads one command a line from standard input and prints what the game shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The three strings hold what Report printed last, so each report prints only what has changed
/// since the one before.
/// </summary>
static class Program {
	/// <summary>
	/// Seconds of play after each command: with 0.02-second frames, Engine.Run rounds this to 25
	/// frames.
	/// </summary>
	const float RunOn = 0.5f;
	static string screen = "";
	static string position = "";
	static string ahead = "";

	static void Main(string[] args) {
		// The invariant culture makes float.TryParse read, and ToString("0.##") write, a dot as
		// the decimal mark on any machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Boot(PrintScene);
		Engine.Run(RunOn);
		// LoadLevel only marks the scene for the end of a frame, so frames must run before the
		// jump takes effect.
		if (args.Length > 0) { Application.LoadLevel(args[0]); Engine.Run(RunOn); }
		Report();
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (line.Trim() == "") continue;
			Console.WriteLine("> " + line.Trim());
			// Frames run only when Do returns true, and it returns false only when a named button
			// is not on screen.
			if (Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) Engine.Run(RunOn);
			Report();
		}
	}

	static bool Do(string[] words) {
		float number;
		// For "hold Right 1.5" the button stays down for 75 frames, and the same 1.5 seconds are
		// run, so the hold is over before the report.
		if (words[0] == "hold" && words.Length == 3 && float.TryParse(words[2], out number)) {
			Engine.Hold(words[1], number);
			Engine.Run(number);
		} else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out number)) {
			Engine.Run(number);
		} else if (words[0] == "click" && words.Length == 3 && float.TryParse(words[1], out number) && float.TryParse(words[2], out float y)) {
			Engine.Click(number, y);
		} else if (words[0] == "click" && words.Length >= 2) {
			string name = string.Join(" ", words.Skip(1));
			// The match is a case-sensitive substring; when several buttons match, the last one
			// drawn in the last frame wins.
			GUI.Drawn button = Engine.drawn.LastOrDefault(d => d.kind == "button" && d.text.Contains(name));
			if (button == null) { Console.WriteLine("no button shows " + name); return false; }
			// Clicks the middle of the button: one at (100, 200) sized 80x40 is clicked at (140,
			// 220).
			Engine.Click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
		} else {
			// Any other line presses all its words as buttons for one frame, e.g. "Up Right". This
			// includes a hold or wait whose number does not parse.
			Engine.Press(words);
		}
		return true;
	}

	static void PrintScene(string name) {
		Console.WriteLine("scene: " + name);
		foreach (GameObject go in Engine.Objects) Console.WriteLine("  " + go.name + " " + Place(go.transform.position));
		// Cleared so that the player's place is printed again in the new scene.
		position = "";
	}

	static string Place(Vector3 p) { return "(" + p.x.ToString("0.##") + ", " + p.y.ToString("0.##") + ")"; }

	static void Report() {
		// Repeats collapse: three plays of one clip print one line ending in "(x3)".
		foreach (var sound in Engine.sounds.GroupBy(s => s))
			Console.WriteLine("sound: " + sound.Key + (sound.Count() > 1 ? " (x" + sound.Count() + ")" : ""));
		Engine.sounds.Clear();
		// Top-down scenes name the player "player"; the waterfall, cave and market name it
		// "Player".
		GameObject player = GameObject.Find("player") ?? GameObject.Find("Player");
		string now = player ? Place(player.transform.position) : "";
		if (now != position && now != "") Console.WriteLine("player at " + now);
		position = now;
		// The sprites just ahead of the player, so that the market's goers can be told apart.
		string near = "";
		foreach (tk2dSprite s in UnityEngine.Object.FindObjectsOfType(typeof(tk2dSprite)))
			if (player && s.gameObject != player && s.transform.position.x - player.transform.position.x is >= 0 and <= 6)
				near += "ahead: " + s.name + ", sprite " + s.spriteId + ", at " + Place(s.transform.position) + "\n";
		if (near != ahead) Console.Write(near);
		ahead = near;
		List<string> lines = new List<string>();
		foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType(typeof(GUITexture))) if (t.enabled) lines.Add("background: " + (t.texture ? t.texture.name : ""));
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType(typeof(GUIText))) if (t.enabled) lines.Add("text: " + t.text);
		foreach (GUI.Drawn d in Engine.drawn) {
			if (d.kind == "button" || d.kind == "slider")
				lines.Add(d + " [" + d.rect.x + "," + d.rect.y + " " + d.rect.width + "x" + d.rect.height + "]");
			else if (d.text != "") lines.Add(d.ToString());
		}
		string text = string.Join("\n", lines.Select(l => "  " + l));
		if (text != screen) Console.WriteLine("screen:\n" + text);
		screen = text;
	}
}
