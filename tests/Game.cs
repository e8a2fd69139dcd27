using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example host does, with the game's statics as in a fresh run.</summary>
public static class Game {
	static Dictionary<FieldInfo, object> first = new Dictionary<FieldInfo, object>();

	public static void Start (bool keep_prefs = false, Action setup = null) {
		Engine.Reset();
		if (!keep_prefs) PlayerPrefs.DeleteAll();
		foreach (Type t in typeof(main_menu).Assembly.GetTypes())
			foreach (FieldInfo f in (t.ContainsGenericParameters ? t.MakeGenericType(typeof(sound_manager)) : t).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (f.IsLiteral || f.IsInitOnly) continue;
				if (!first.ContainsKey(f)) first[f] = f.GetValue(null);
				f.SetValue(null, first[f] is ICollection ? Activator.CreateInstance(first[f].GetType()) : first[f]);
			}
		if (setup != null) setup();
		UnityEngine.Random.seed = 7;
		Program.Start();
	}
	/// <summary>Runs the example host in its own process and folder, as a player starts the game.</summary>
	public static string Host (string folder, string input) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location) { WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
		using (Process host = Process.Start(start)) {
			host.StandardInput.Write(input);
			host.StandardInput.Close();
			return host.StandardOutput.ReadToEnd();
		}
	}
	public static void Run (params string[] commands) { foreach (string c in commands) Program.Run(c); }
	public static void Frames (int n) { for (int i = 0; i < n; i++) Engine.Step(Program.frame); }
	/// <summary>Runs commands and gives what they printed.</summary>
	public static string Said (params string[] commands) {
		int from = Engine.output.Count;
		Run(commands);
		return string.Join("\n", Engine.output.GetRange(from, Engine.output.Count - from));
	}
	public static string Screen () { return string.Join("\n", Engine.Drawn()); }
	public static GameObject Find (string name) { return GameObject.Find(name); }
	public static T Get<T> (string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static int Count (string name) {
		int n = 0;
		foreach (Transform t in (Transform[])UnityEngine.Object.FindSceneObjectsOfType(typeof(Transform))) if (t.name == name) n++;
		return n;
	}
	/// <summary>From the menu into the race on the given bike, bought with plenty of coins.</summary>
	public static void Race (int bike = 0) {
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("coins", 1000000);
		Start(true);
		Run("wait 1", "click play_btn");
		for (int i = 0; i < bike; i++) Run("click next_btn", "wait 1.2");
		Run("click buy_btn", "click play_btn_bike", "wait 0.1");
	}
}
