// The engine's stand-in: the camera, animation, sound, renderers, textures and the GUI, kept as
// state that the scripts set and read back; GUI draws are kept as lines of text.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	// A simple perspective camera.
	public class Camera : Behaviour {
		public float fieldOfView = 60;

		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects)
					if (go.activeInHierarchy && go.CompareTag ("MainCamera") && go.GetComponent<Camera> () != null)
						return go.GetComponent<Camera> ();
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		float tanHalf { get { return (float)Math.Tan (fieldOfView * Mathf.Deg2Rad / 2); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay (Vector3 position) {
			float x = (2 * position.x / Screen.width - 1) * tanHalf * aspect;
			float y = (2 * position.y / Screen.height - 1) * tanHalf;
			return new Ray (transform.position, transform.rotation * new Vector3 (x, y, 1));
		}

		public Vector3 WorldToViewportPoint (Vector3 position) {
			Vector3 local = transform.InverseTransformPoint (position);
			if (local.z == 0)
				local.z = 1e-5f;
			return new Vector3 ((local.x / (local.z * tanHalf * aspect) + 1) / 2, (local.y / (local.z * tanHalf) + 1) / 2, local.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 v = WorldToViewportPoint (position);
			return new Vector3 (v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public class AnimationState {
		public float speed = 1;
		// Seconds of a clip; a clip without a length loops until another one plays.
		public float length = float.PositiveInfinity;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		string current;
		float startTime;

		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name))
					states [name] = new AnimationState ();
				return states [name];
			}
		}

		public bool Play (string name) {
			if (name != current || !IsPlaying (name))
				startTime = Time.time;
			current = name;
			return true;
		}

		public bool IsPlaying (string name) { return name == current && Time.time - startTime < this [name].length; }

		// The clip playing now, or null.
		public string playing { get { return current != null && IsPlaying (current) ? current : null; } }
	}

	public class AudioClip : Object {
		public float length;

		public AudioClip (string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	// Silent: isPlaying holds for the clip's length.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		float endTime = -1;
		List<KeyValuePair<AudioClip, float>> oneShots = new List<KeyValuePair<AudioClip, float>> ();

		public bool isPlaying { get { return clip != null && Time.time < endTime; } }

		public void Play () { endTime = clip == null ? -1 : Time.time + clip.length; }

		public void Stop () { endTime = -1; }

		// A one-shot sound is kept for its clip's length, but does not change what isPlaying tells.
		public void PlayOneShot (AudioClip clip) { oneShots.Add (new KeyValuePair<AudioClip, float> (clip, Time.time + clip.length)); }

		// The names of the sounds playing now: the clip, then the one-shot sounds.
		public List<string> playing {
			get {
				List<string> names = new List<string> ();
				if (isPlaying)
					names.Add (clip.name);
				oneShots.RemoveAll (shot => Time.time >= shot.Value);
				foreach (KeyValuePair<AudioClip, float> shot in oneShots)
					names.Add (shot.Key.name);
				return names;
			}
		}
	}

	public class Material : Object {
		public Color color = Color.white;

		public Material (string name) { this.name = name; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		Material instance;

		// As in the engine, the first use makes this renderer its own copy of the material.
		public Material material {
			get {
				if (instance == null) {
					instance = new Material (sharedMaterial == null ? "Default" : sharedMaterial.name + " (Instance)");
					if (sharedMaterial != null)
						instance.color = sharedMaterial.color;
					sharedMaterial = instance;
				}
				return instance;
			}
		}
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Texture : Object {
		public Texture (string name) { this.name = name; }
	}

	public class Texture2D : Texture {
		public static readonly Texture2D whiteTexture = new Texture2D ("white");

		public Texture2D (string name) : base (name) { }
	}

	public class Projector : Behaviour { }

	public class ParticleEmitter : Component { }

	public class GUISkin : Object { }

	public static class GUI {
		public static GUISkin skin;
		public static Color color = Color.white;
		public static int depth;
		internal static List<KeyValuePair<int, string>> lines = new List<KeyValuePair<int, string>> ();
		internal static List<Rect> areas = new List<Rect> ();

		internal static void Draw (string what, Rect position, string content) {
			foreach (Rect area in areas) {
				position.x += area.x;
				position.y += area.y;
			}
			lines.Add (new KeyValuePair<int, string> (depth, what + " " + position + " " + color + " " + content));
		}

		public static void Label (Rect position, string text) { Draw ("Label", position, "\"" + text + "\""); }

		public static void Label (Rect position, Texture image) { Draw ("Label", position, image == null ? "none" : image.name); }

		public static void Box (Rect position, string text) { Draw ("Box", position, "\"" + text + "\""); }

		public static void DrawTexture (Rect position, Texture image) { Draw ("Texture", position, image.name); }
	}

	// Areas offset what is drawn inside them; labels in a horizontal group stand side by side.
	public static class GUILayout {
		static List<float> cursors = new List<float> ();

		public static void BeginArea (Rect screenRect) {
			GUI.areas.Add (screenRect);
			cursors.Add (0);
		}

		public static void EndArea () {
			GUI.areas.RemoveAt (GUI.areas.Count - 1);
			cursors.RemoveAt (cursors.Count - 1);
		}

		public static void BeginHorizontal () { }

		public static void EndHorizontal () { }

		public static void Label (Texture image) {
			int last = cursors.Count - 1;
			float x = last < 0 ? 0 : cursors [last];
			if (last >= 0)
				cursors [last] = x + 32;
			GUI.Label (new Rect (x, 0, 32, 32), image);
		}
	}

	public static class Gizmos {
		internal static List<string> lines = new List<string> ();

		public static void DrawIcon (Vector3 center, string name) { lines.Add ("icon " + name + " at " + center); }
	}
}
