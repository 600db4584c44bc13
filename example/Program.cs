// The start: loads the menu, then reads input lines until they end.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {

	public static void Main () {
		// Parsing and printing use the invariant culture, so "0.5" in the input and the numbers in
		// the output keep a dot on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Engine.EndOfFrame calls this after it has destroyed every object of the old scene. It
		// builds the named scene in code and then echoes its name.
		Engine.levelLoader = name => {
			Scenes.Build (name);
			Console.WriteLine ("level " + name);
		};
		// LoadLevel only records the name, so the menu is built by this first Frame, before any
		// input is read.
		Application.LoadLevel ("menu");
		Engine.Frame ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// Words are split on spaces and empty ones are dropped, so blank lines and lines
			// starting with # are skipped.
			string[] word = line.Trim ().Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0 || word [0].StartsWith ("#"))
				continue;
			switch (word [0]) {
			case "frames":
				Engine.Frames (int.Parse (word [1]));
				break;
			case "axis":
				Input.SetAxis (word [1], float.Parse (word [2]));
				break;
			case "button":
				// Only "1" presses the button and any other value releases it. The left mouse
				// button is the one named "Mouse0", since Input.GetMouseButton reads "Mouse" plus
				// the button number.
				Input.SetButton (word [1], word [2] == "1");
				break;
			case "mouse":
				// The position is in screen pixels. Until this command sets it, it stays at the
				// screen centre, (512, 384).
				Input.mousePosition = new Vector3 (float.Parse (word [1]), float.Parse (word [2]), 0);
				break;
			case "gui":
				foreach (string drawn in Engine.GuiLines ())
					Console.WriteLine ("  " + drawn);
				break;
			case "objects":
				// Only objects active in the hierarchy are listed, each with its world position
				// and the point where the main camera sees it.
				foreach (GameObject go in Engine.objects)
					if (go.activeInHierarchy)
						Console.WriteLine ("  " + go.name + " " + go.transform.position + " screen " + Camera.main.WorldToScreenPoint (go.transform.position) + Seen (go));
				break;
			case "gizmos":
				foreach (string icon in Engine.DrawGizmos ())
					Console.WriteLine ("  " + icon);
				break;
			case "load":
				Application.LoadLevel (word [1]);
				// The frame after LoadLevel builds the new scene before the next command runs.
				Engine.Frame ();
				break;
			default:
				Console.WriteLine ("unknown: " + line);
				break;
			}
		}
	}

	// What a player sees and hears of an object: its facing, material, clip, sounds and light.
	static string Seen (GameObject go) {
		// Only the y angle is printed, rounded to whole degrees, so 89.6 shows as 90.
		string seen = " facing " + go.transform.eulerAngles.y.ToString ("0");
		Renderer renderer = go.GetComponent<Renderer> ();
		// A disabled renderer prints "hidden", and its material is then left out.
		if (renderer != null && !renderer.enabled)
			seen += " hidden";
		else if (renderer != null)
			seen += " material " + renderer.sharedMaterial.name + " " + renderer.sharedMaterial.color;
		Animation animation = go.GetComponent<Animation> ();
		if (animation != null && animation.playing != null)
			seen += " clip " + animation.playing;
		AudioSource audio = go.GetComponent<AudioSource> ();
		if (audio != null)
			foreach (string sound in audio.playing)
				seen += " sound " + sound;
		Projector light = go.GetComponent<Projector> ();
		if (light != null)
			seen += light.enabled ? " light on" : " light off";
		return seen;
	}
}
