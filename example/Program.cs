// The example host: loads level "0" and runs the frame loop on the commands it reads, one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Click, key, touch and send each step one frame after acting. Screen, objects and unknown
	/// words do not step.
	/// </summary>
	public const float frame = 1 / 30f;

	public static void Main () {
		Engine.printed += Console.WriteLine;
		Start();
		string line;
		// The loop ends on "quit", at end of input, or once the engine is quitting.
		while (!Engine.quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			Console.WriteLine("> " + line);
			Run(line);
		}
	}

	public static void Start () {
		Levels.Register();
		Engine.LoadLevel("0");
		// One frame after the load lets the menu's Start methods run before the first command.
		Engine.Step(frame);
	}

	/// <summary>click STYLE, key KEY, touch X Y, send OBJECT METHOD [NUMBER], wait SECONDS, screen, objects [NAME].</summary>
	public static void Run (string line) {
		string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		switch (word[0]) {
		case "click": Engine.Click(word[1]); Engine.Step(frame); break;
		case "key": Engine.Key(Enum.Parse<KeyCode>(word[1], true)); Engine.Step(frame); break;
		case "touch": Engine.Touch(Number(word[1]), Number(word[2])); Engine.Step(frame); break;
		case "send":
			// When no object has exactly that name, falls back to the first object whose name
			// contains the word.
			GameObject target = GameObject.Find(word[1]);
			if (target == null)
				foreach (Transform t in (Transform[])UnityEngine.Object.FindSceneObjectsOfType(typeof(Transform)))
					if (target == null && t.name.Contains(word[1])) target = t.gameObject;
			// A fourth word containing a dot is sent as a float, otherwise as an int, so "2" sends
			// int 2 and "2.5" sends float 2.5. With no fourth word, no argument is sent.
			if (target == null) Engine.Log("no active object " + word[1]);
			else if (word.Length < 4) target.SendMessage(word[2]);
			else if (word[3].Contains('.')) target.SendMessage(word[2], Number(word[3]));
			else target.SendMessage(word[2], int.Parse(word[3]));
			Engine.Step(frame);
			break;
		case "wait":
			// Rounds seconds to whole frames, so "wait 2" runs 60 steps and "wait 0.01" runs none.
			// Stops early if the engine quits.
			for (int i = (int)Math.Round(Number(word[1]) / frame); i > 0 && !Engine.quitting; i--) Engine.Step(frame);
			break;
		case "screen":
			foreach (string drawn in Engine.Drawn()) Engine.Log("  " + drawn);
			break;
		case "objects":
			foreach (Transform t in (Transform[])UnityEngine.Object.FindSceneObjectsOfType(typeof(Transform)))
				if (word.Length < 2 || t.name.Contains(word[1])) Engine.Log("  " + t.name + " " + t.position);
			break;
		default: Engine.Log("unknown command " + word[0]); break;
		}
	}

	/// <summary>
	/// Invariant culture keeps '.' as the decimal point whatever the machine's locale.
	/// </summary>
	static float Number (string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
}
