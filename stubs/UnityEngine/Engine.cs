// The engine's stand-in: the frame loop that the start and the tests call, messages sent by
// name, time, input, the screen, the log and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();
		// Builds the scene that Application.LoadLevel names; set by the start.
		public static Action<string> levelLoader;
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		static Dictionary<KeyValuePair<Collider, Collider>, bool> contacts = new Dictionary<KeyValuePair<Collider, Collider>, bool> ();
		static GameObject mouseOver;
		static bool mouseWasDown;
		internal static string levelToLoad;

		// Takes a prefab out of the running scene; Instantiate copies it back in.
		public static void Prefab (GameObject prefab) {
			objects.Remove (prefab);
			foreach (Transform child in prefab.transform.children)
				Prefab (child.gameObject);
		}

		public static void Frames (int count) {
			for (int i = 0; i < count; i++)
				Frame ();
		}

		/// <summary>
		/// Each frame runs Start, one physics step, contacts, the coroutines that wait for physics,
		/// the mouse, Update, the other coroutines and then OnGUI once per behaviour. Unity instead
		/// steps physics on its own fixed clock and calls OnGUI several times a frame, once per GUI
		/// event.
		/// </summary>
		public static void Frame () {
			Time.frameCount++;
			foreach (MonoBehaviour b in Behaviours (true))
				if (!b.started && b.enabled && !b.destroyed) {
					b.started = true;
					Send (b, "Start");
				}
			foreach (GameObject go in objects.ToArray ())
				if (go.activeInHierarchy && !go.destroyed && go.rigidbody != null)
					go.rigidbody.Step ();
			Contacts ();
			Resume (true);
			Mouse ();
			foreach (MonoBehaviour b in Behaviours (true))
				if (b.started && !b.destroyed)
					Send (b, "Update");
			Resume (false);
			GUI.lines.Clear ();
			foreach (MonoBehaviour b in Behaviours (true)) {
				GUI.depth = 0;
				GUI.color = Color.white;
				GUI.areas.Clear ();
				Send (b, "OnGUI");
			}
			// Back to front, in drawing order within a depth.
			GUI.lines = GUI.lines.OrderByDescending (line => line.Key).ToList ();
			EndOfFrame ();
		}

		// Behaviours of active objects, enabled ones only if asked.
		static List<MonoBehaviour> Behaviours (bool enabledOnly) {
			List<MonoBehaviour> all = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ())
				if (go.activeInHierarchy)
					foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour> ())
						if (b.enabled || !enabledOnly)
							all.Add (b);
			return all;
		}

		static void Resume (bool afterPhysics) {
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) {
					coroutines.Remove (c);
					continue;
				}
				if (c.afterPhysics == afterPhysics && c.yieldFrame < Time.frameCount && Time.time >= c.resumeTime - 1e-4f) {
					c.Step ();
					if (c.done)
						coroutines.Remove (c);
				}
			}
		}

		// Trigger and collision messages from overlapping bounds where a body moves one side.
		static void Contacts () {
			List<Collider> all = Physics.Colliders ();
			Dictionary<KeyValuePair<Collider, Collider>, bool> now = new Dictionary<KeyValuePair<Collider, Collider>, bool> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					Component body = a.body;
					if (body == b.body || Physics.Ignored (a, b) || !a.bounds.Overlaps (b.bounds, 0.01f))
						continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider> (a, b);
					bool trigger;
					bool known = contacts.TryGetValue (pair, out trigger);
					if (!known)
						trigger = a.isTrigger || b.isTrigger;
					now [pair] = trigger;
					// Overlap is tested on bounds, not shapes. Unlike Unity, this stub never sends
					// OnTriggerStay or OnCollisionExit: only triggers get an exit message.
					if (trigger && !known) {
						Send (a.gameObject, "OnTriggerEnter", b);
						Send (b.gameObject, "OnTriggerEnter", a);
					} else if (!trigger) {
						string message = known ? "OnCollisionStay" : "OnCollisionEnter";
						Send (a.gameObject, message, new Collision (b));
						Send (b.gameObject, message, new Collision (a));
					}
				}
			foreach (KeyValuePair<KeyValuePair<Collider, Collider>, bool> old in contacts)
				if (old.Value && !now.ContainsKey (old.Key) && old.Key.Key.live && old.Key.Value.live) {
					Send (old.Key.Key.gameObject, "OnTriggerExit", old.Key.Value);
					Send (old.Key.Value.gameObject, "OnTriggerExit", old.Key.Key);
				}
			contacts = now;
		}

		// OnMouseEnter, OnMouseExit and OnMouseDown from the mouse ray and the left button.
		static void Mouse () {
			Camera cam = Camera.main;
			RaycastHit hit;
			GameObject over = null;
			if (cam != null && Physics.Raycast (cam.ScreenPointToRay (Input.mousePosition), out hit))
				over = hit.collider.gameObject;
			if (over != mouseOver) {
				if (mouseOver != null)
					Send (mouseOver, "OnMouseExit");
				if (over != null)
					Send (over, "OnMouseEnter");
				mouseOver = over;
			}
			bool down = Input.GetMouseButton (0);
			if (down && !mouseWasDown && over != null)
				Send (over, "OnMouseDown");
			mouseWasDown = down;
		}

		static void EndOfFrame () {
			foreach (KeyValuePair<Object, float> d in destroys.ToArray ())
				if (d.Value <= Time.time + 1e-4f) {
					destroys.Remove (d);
					d.Key.DestroyNow ();
				}
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				foreach (GameObject go in objects.ToArray ())
					go.DestroyNow ();
				coroutines.Clear ();
				destroys.Clear ();
				contacts.Clear ();
				mouseOver = null;
				Application.loadedLevelName = level;
				levelLoader (level);
			}
		}

		// The icons that OnDrawGizmos draws, one line each.
		public static List<string> DrawGizmos () {
			Gizmos.lines.Clear ();
			foreach (MonoBehaviour b in Behaviours (false))
				Send (b, "OnDrawGizmos");
			return new List<string> (Gizmos.lines);
		}

		public static List<string> GuiLines () { return GUI.lines.ConvertAll (l => l.Value); }

		internal static void Send (GameObject go, string message, params object[] args) {
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour> ())
				Send (b, message, args);
		}

		// Calls the method of that name on the most derived class that declares it, private ones
		// included, as the engine does.
		internal static void Send (Component target, string message, params object[] args) {
			for (Type t = target.GetType (); t != typeof (MonoBehaviour) && t != null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != message)
						continue;
					int count = m.GetParameters ().Length;
					if (count != 0 && count != args.Length)
						continue;
					try {
						object result = m.Invoke (target, count == 0 ? null : args);
						if (result is IEnumerator)
							((MonoBehaviour)target).StartCoroutine ((IEnumerator)result);
					} catch (TargetInvocationException e) {
						Debug.LogError (e.InnerException);
					}
					return;
				}
			}
		}
	}

	public static class Time {
		public static float deltaTime = 0.02f;
		public static int frameCount;

		/// <summary>
		/// Time advances exactly 0.02 seconds per frame here, not with the real clock as in Unity,
		/// so 50 frames make one second.
		/// </summary>
		public static float time { get { return frameCount * deltaTime; } }
	}

	public static class Application {
		public static string loadedLevelName = "";

		// The level is loaded at the end of the frame, as the engine does.
		public static void LoadLevel (string name) { Engine.levelToLoad = name; }
	}

	public static class Screen {
		/// <summary>
		/// The screen size is fixed at 1024 by 768 in this stub, while in Unity it follows the
		/// window.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
		public static bool showCursor = true;
	}

	// Axes, buttons and the mouse, as the start sets them.
	public static class Input {
		static Dictionary<string, float> axes = new Dictionary<string, float> ();
		static HashSet<string> buttons = new HashSet<string> ();
		public static Vector3 mousePosition = new Vector3 (Screen.width / 2, Screen.height / 2, 0);

		public static void SetAxis (string name, float value) { axes [name] = value; }

		public static void SetButton (string name, bool down) {
			if (down)
				buttons.Add (name);
			else
				buttons.Remove (name);
		}

		public static float GetAxis (string name) {
			float value;
			return axes.TryGetValue (name, out value) ? value : 0;
		}

		public static bool GetButton (string name) { return buttons.Contains (name); }

		public static bool GetMouseButton (int button) { return buttons.Contains ("Mouse" + button); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }

		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }

		/// <summary>
		/// DrawRay draws nothing here, unlike Unity, which shows the ray in the scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir) { }
	}
}
