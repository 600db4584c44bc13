// The engine's stand-in: objects, game objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Imitates the engine's objects, game objects, components, transforms and behaviours.
	/// Destroyed objects compare equal to null. Instantiate copies a game object tree by
	/// reflection. Destroy queues an object with a due time in Engine.destroys. StartCoroutine runs
	/// a routine once before Engine.coroutines keeps it.
	/// </summary>
	public class Object {
		[NonSerialized]
		internal bool destroyed;
		string objectName = "";

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		// A destroyed object compares equal to null, as the engine's objects do.
		public static bool operator == (Object a, Object b) {
			bool aNull = ReferenceEquals (a, null) || a.destroyed;
			bool bNull = ReferenceEquals (b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override bool Equals (object other) { return ReferenceEquals (this, other); }
		public override int GetHashCode () { return base.GetHashCode (); }

		// Copies the object with its children and components; references inside the copied tree
		// point at the copies.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject copy = CopyTree (source, copies);
			foreach (KeyValuePair<Object, Object> pair in copies)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields ((Component)pair.Key, (Component)pair.Value, copies);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copies [original];
		}

		static GameObject CopyTree (GameObject source, Dictionary<Object, Object> copies) {
			// Every copy in the tree gets "(Clone)" added to its name here, while Unity adds it
			// only to the root object it instantiates.
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copies [source] = copy;
			copies [source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform))
					copies [c] = copy.AddComponent (c.GetType ());
			foreach (Transform child in source.transform.children.ToArray ()) {
				GameObject childCopy = CopyTree (child.gameObject, copies);
				childCopy.transform.SetParentLocal (copy.transform);
			}
			return copy;
		}

		// The engine's own components keep all their state; a script keeps its public fields.
		static void CopyFields (Component source, Component copy, Dictionary<Object, Object> copies) {
			bool engineType = source.GetType ().Assembly == typeof (Object).Assembly;
			for (Type t = source.GetType (); t != typeof (Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// A script's non-public fields are never copied here, even those marked
					// SerializeField, whereas Unity copies those too.
					if (f.IsNotSerialized || (!engineType && !f.IsPublic))
						continue;
					f.SetValue (copy, CopyValue (f.GetValue (source), copies));
				}
			}
		}

		static object CopyValue (object value, Dictionary<Object, Object> copies) {
			Object o = value as Object;
			if (!ReferenceEquals (o, null) && copies.ContainsKey (o))
				return copies [o];
			Array array = value as Array;
			if (array != null) {
				Array copy = (Array)array.Clone ();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue (CopyValue (copy.GetValue (i), copies), i);
				return copy;
			}
			return value;
		}

		public static void Destroy (Object obj) { Destroy (obj, 0); }

		public static void Destroy (Object obj, float t) {
			if (!ReferenceEquals (obj, null))
				Engine.destroys.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}

		internal virtual void DestroyNow () { destroyed = true; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component> ();
		Transform ownTransform;

		public GameObject (string name) {
			this.name = name;
			ownTransform = new Transform ();
			ownTransform.gameObject = this;
			components.Add (ownTransform);
			Engine.objects.Add (this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		/// <summary>
		/// Only the flag changes: this stub sends no OnEnable or OnDisable, while Unity sends them
		/// to the object's scripts when activation changes.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		/// <summary>
		/// A tag that is not defined simply fails to match here, unlike Unity, which throws for it.
		/// </summary>
		public bool CompareTag (string tag) { return this.tag == tag; }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			// The engine leaves a script's public arrays empty, not null.
			foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public))
				if (f.FieldType.IsArray && f.GetValue (c) == null)
					f.SetValue (c, Array.CreateInstance (f.FieldType.GetElementType (), 0));
			return c;
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }

		public Component GetComponent (Type type) {
			foreach (Component c in components)
				if (type.IsInstanceOfType (c) && !c.destroyed)
					return c;
			return null;
		}

		public Component GetComponent (string type) {
			foreach (Component c in components)
				if (c.GetType ().Name == type && !c.destroyed)
					return c;
			return null;
		}

		public Component[] GetComponents (Type type) {
			return components.FindAll (c => type.IsInstanceOfType (c) && !c.destroyed).ToArray ();
		}

		public T[] GetComponents<T> () { return Array.ConvertAll (GetComponents (typeof (T)), c => (T)(object)c); }

		public T GetComponentInChildren<T> () {
			T[] found = GetComponentsInChildren<T> ();
			return found.Length > 0 ? found [0] : default (T);
		}

		public T[] GetComponentsInChildren<T> () {
			List<T> found = new List<T> ();
			if (activeInHierarchy)
				found.AddRange (GetComponents<T> ());
			foreach (Transform child in transform.children)
				found.AddRange (child.gameObject.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}

		internal override void DestroyNow () {
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.DestroyNow ();
			foreach (Component c in components)
				c.destroyed = true;
			destroyed = true;
			Engine.objects.Remove (this);
		}
	}

	public class Component : Object {
		[NonSerialized]
		public GameObject gameObject;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public bool CompareTag (string tag) { return gameObject.CompareTag (tag); }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
		public Component[] GetComponents (Type type) { return gameObject.GetComponents (type); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }

		internal override void DestroyNow () {
			// Destroying a Transform takes its whole game object down in this stub, while Unity
			// refuses to destroy a Transform and logs an error instead.
			if (this is Transform)
				gameObject.DestroyNow ();
			destroyed = true;
			gameObject.components.Remove (this);
		}
	}

	// Holds the local position and rotation; the world values follow the parent.
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 up { get { return rotation * Vector3.up; } }

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentLocal (value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentLocal (Transform value) {
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = value;
			if (value != null)
				value.children.Add (this);
		}

		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z); }

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt (Vector3 worldPosition) { LookAt (worldPosition, Vector3.up); }

		public void LookAt (Vector3 worldPosition, Vector3 worldUp) {
			if (worldPosition != position)
				rotation = Quaternion.LookRotation (worldPosition - position, worldUp);
		}

		public void LookAt (Transform target, Vector3 worldUp) { LookAt (target.position, worldUp); }

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }

		public Vector3 InverseTransformPoint (Vector3 point) { return Quaternion.Inverse (rotation) * (point - position); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				bool was = isEnabled;
				isEnabled = value;
				// Only a change to false sends a message here; Unity also sends OnEnable when a
				// behaviour is enabled again.
				if (was && !value)
					Engine.Send (this, "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized]
		internal bool started;

		// Runs to its first yield at once; the frame loop resumes it.
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine (this, routine);
			c.Step ();
			if (!c.done)
				Engine.coroutines.Add (c);
			return c;
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForFixedUpdate : YieldInstruction { }

	public class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		IEnumerator routine;
		internal bool done, afterPhysics;
		internal float resumeTime;
		internal int yieldFrame;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
		}

		internal void Step () {
			try {
				done = !routine.MoveNext ();
			} catch (Exception e) {
				Debug.LogError (e);
				done = true;
			}
			if (done)
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeTime = wait == null ? 0 : Time.time + wait.seconds;
			afterPhysics = routine.Current is WaitForFixedUpdate;
			yieldFrame = Time.frameCount;
		}
	}

	[AttributeUsage (AttributeTargets.Field | AttributeTargets.Property)]
	public class HideInInspector : Attribute { }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		/// <summary>
		/// The type is ignored and AddComponent adds nothing for it, unlike Unity, which adds the
		/// required component along with the script.
		/// </summary>
		public RequireComponent (Type type) { }
	}
}
