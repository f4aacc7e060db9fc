// Stand-in for the Unity engine, which is not rebuilt here: objects, components and behaviours, with only the members that the scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Marks the object and removes it from the engine's list at once, so it tests false and
		/// Find misses it immediately, whereas Unity destroys it only at the end of the current
		/// frame.
		/// </summary>
		public static void Destroy (Object o) {
			o.destroyed = true;
			Engine.objects.Remove(o as GameObject);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// No Awake runs here; the engine calls it on the next frame or level load, whereas Unity
		/// calls Awake at once when the object is active.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive (bool value) {
			Engine.Seen(name, activeSelf, value);
			activeSelf = value;
		}

		public void SetActiveRecursively (bool value) {
			SetActive(value);
			foreach (GameObject child in Engine.objects.Where(o => o.transform.parent == transform).ToList())
				child.SetActiveRecursively(value);
		}

		public void SendMessage (string methodName, object value = null) {
			if (Engine.Send(this, methodName, value) == 0)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		// Finds an active object by name, or by a path of names such as "parent/child".
		public static GameObject Find (string name) {
			string[] path = name.Split('/');
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.IsAt(path, path.Length - 1));
		}

		bool IsAt (string[] path, int i) {
			return name == path[i] && (i == 0 || transform.parent != null && transform.parent.gameObject.IsAt(path, i - 1));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } }

		// The old Component.active: shows or hides the component's object.
		public bool active {
			get { return gameObject.activeSelf; }
			set { gameObject.SetActive(value); }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		// What the component shows in the host's "show" line, if anything.
		internal virtual string Show () {
			return null;
		}
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled {
			get { return on; }
			set {
				if (!(this is MonoBehaviour))
					Engine.Seen(name, on, value);
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Run(this, routine);
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		public void Translate (float x, float y, float z) {
			position += rotation * new Vector3(x, y, z);
		}
	}
}
