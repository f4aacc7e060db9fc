// Stand-in for the Unity engine, which is not rebuilt here: the engine's own part, which only the host (the example) and the tests drive.
// It holds the live objects, loads a level that the host has set up, runs frames with their messages and coroutines,
// and prints a line for each thing that a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		// The host's callbacks that set up each level's objects, by the level's name.
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pending;
		static readonly List<Routine> routines = new List<Routine>();
		static int frame;
		static bool loading;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float until;
			public int frame;
		}

		public static void Say (string line) {
			if (!loading)
				Console.WriteLine("* " + line);
		}

		internal static void Seen (string name, bool was, bool now) {
			if (was != now)
				Say(name + (now ? " shown" : " hidden"));
		}

		// The old level's objects go, the new one's are set up, then every Awake and every Start runs.
		public static void LoadLevel (string name) {
			pending = null;
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			routines.Clear();
			loading = true;
			levels[name]();
			loading = false;
			Say("level " + name + " loaded");
			Wake();
		}

		// One frame of 0.02 s: FixedUpdate (not while paused), Update, the coroutines, OnGUI, then a pending LoadLevel.
		public static void Frame () {
			frame++;
			Wake();
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			if (Time.timeScale > 0)
				Each("FixedUpdate");
			Each("Update");
			foreach (Routine r in routines.ToList())
				if (r.frame < frame && Time.time >= r.until)
					Step(r);
			Each("OnGUI");
			Input.Clear();
			if (pending != null)
				LoadLevel(pending);
		}

		// Calls the method of that name on each script of the object, with the value if it takes one; returns how many had it.
		public static int Send (GameObject o, string message, object value) {
			return o.components.OfType<MonoBehaviour>().ToList().Count(b => Call(b, message, value));
		}

		public static string Show (GameObject o) {
			IEnumerable<string> shown = o.components.Select(c => c.Show()).Where(s => s != null);
			return string.Join(", ", new[] { o.name + ": " + (o.activeInHierarchy ? "active" : "inactive"), "position " + o.transform.position, "scale " + o.transform.localScale }.Concat(shown));
		}

		internal static void Run (MonoBehaviour owner, IEnumerator steps) {
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		// A coroutine ends with its object's deactivation, as in Unity. A wait ends a millisecond early, against the rounding of the summed frame times.
		static void Step (Routine r) {
			r.frame = frame;
			if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.steps.MoveNext()) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds - 0.001f;
		}

		static List<MonoBehaviour> Scripts () {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Wake () {
			foreach (MonoBehaviour b in Scripts().Where(b => !b.awoken)) {
				b.awoken = true;
				Call(b, "Awake", null);
			}
			foreach (MonoBehaviour b in Scripts().Where(b => b.enabled && !b.started)) {
				b.started = true;
				Call(b, "Start", null);
			}
		}

		static void Each (string message) {
			foreach (MonoBehaviour b in Scripts())
				if (b.enabled && b.started && b.gameObject.activeInHierarchy && !b.gameObject.destroyed)
					Call(b, message, null);
		}

		static bool Call (MonoBehaviour b, string message, object value) {
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			object result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			if (result is IEnumerator steps)
				b.StartCoroutine(steps);
			return true;
		}
	}
}
