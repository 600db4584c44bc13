// Plays the start's scenes on the engine stand-in's frame loop, as a player would.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public static class Play {

	// Loads a scene as the start does, with the input released.
	public static void Load (string level, bool demo = false) {
		NextScene.demoSwitch = demo;
		foreach (string axis in new string[] { "Horizontal", "Vertical" })
			Input.SetAxis (axis, 0);
		foreach (string button in new string[] { "Jump", "Fire1", "Esc", "Mouse0" })
			Input.SetButton (button, false);
		Input.mousePosition = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
		Engine.levelLoader = Scenes.Build;
		Application.LoadLevel (level);
		Engine.Frames (2);
	}

	// The level once the camera has come close and the hero may move.
	public static MausAndMove Level () {
		Load ("level");
		MausAndMove hero = Find ("Hero").GetComponent<MausAndMove> ();
		Until (() => !hero.pause, 300);
		return hero;
	}

	public static GameObject Find (string name) { return Engine.objects.Find (go => go.name == name); }

	public static List<GameObject> All (string name) { return Engine.objects.FindAll (go => go.name == name); }

	public static PlayerGUI Gui { get { return Find ("Hero").GetComponent<PlayerGUI> (); } }

	public static int Hearts () { return Engine.GuiLines ().FindAll (line => line.EndsWith (" heart")).Count; }

	public static bool Shows (string text) { return Engine.GuiLines ().Exists (line => line.Contains (text)); }

	// Runs frames until the condition holds; fails past the limit.
	public static int Until (Func<bool> condition, int limit) {
		for (int frames = 0; frames < limit; frames++) {
			if (condition ())
				return frames;
			Engine.Frame ();
		}
		Assert.Fail ("not reached in " + limit + " frames");
		return limit;
	}

	// Puts the hero somewhere and lets the camera catch up.
	public static void Put (float x, float z) {
		Find ("Hero").transform.position = new Vector3 (x, 1, z);
		Engine.Frames (100);
	}

	public static void Aim (GameObject target) {
		Input.mousePosition = Camera.main.WorldToScreenPoint (target.transform.position);
	}
}
