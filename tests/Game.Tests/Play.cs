using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the example host does: scenes from its loader, frames from the engine stand-in.</summary>
static class Play {
	public static void Boot(string scene = null) {
		Console.SetError(TextWriter.Null);
		Scenes.Boot();
		// TextManager starts no talk in the first two seconds of the game.
		Engine.Run(2);
		if (scene != null) Load(scene);
	}

	public static void Load(string scene) {
		Application.LoadLevel(scene);
		Engine.Step();
		Engine.Run(0.1f);
		Assert.Empty(Engine.errors);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	/// <summary>Buttons for one frame, then half a second of play in which no script may throw.</summary>
	public static void Press(params string[] buttons) {
		Engine.Press(buttons);
		Engine.Run(0.5f);
		Assert.Empty(Engine.errors);
	}

	public static void Repeat(int times, string button) {
		for (int i = 0; i < times; i++) Press(button);
	}

	public static void Click(string name) {
		GUI.Drawn button = Engine.drawn.Last(d => d.kind == "button" && d.text.Contains(name));
		Engine.Click(button.rect.x + 1, button.rect.y + 1);
		Engine.Run(0.1f);
	}

	public static string Screen { get { return string.Join("\n", Engine.drawn.Select(d => d.text)); } }

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static GLOBAL Global { get { return Get<GLOBAL>("GLOBAL"); } }

	public static Vector3 At(string name) { return GameObject.Find(name).transform.position; }
}
