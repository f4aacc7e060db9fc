// Stand-in for the Unity engine, which is not rebuilt here: the components and assets that the scripts use.
// Nothing is rendered, played or simulated: each says in a line what a player would see or hear.
namespace UnityEngine {
	// Clips and textures are named blank objects.
	public class AudioClip : Object { }
	public class AnimationClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
			Engine.Say(name + " plays " + clip?.name);
		}

		public void Stop () {
			if (isPlaying)
				Engine.Say(name + " stops " + clip?.name);
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip, float volumeScale = 1) {
			Engine.Say(name + " plays " + clip?.name + " once");
		}
	}

	public static class AudioListener {
		static float level = 1;
		public static float volume {
			get { return level; }
			set { level = value; Engine.Say("AudioListener.volume = " + value); }
		}
	}

	// No physics: a force changes the velocity at once, and nothing moves or stops by itself.
	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public float mass = 1;
		public bool freezeRotation;

		public void AddForce (Vector3 force) {
			velocity += force * Time.fixedDeltaTime / mass;
		}

		public void AddForceAtPosition (Vector3 force, Vector3 position) {
			AddForce(force);
			angularVelocity += Vector3.Cross(position - transform.position, force) * Time.fixedDeltaTime / mass;
		}

		internal override string Show () {
			return "velocity " + velocity;
		}
	}

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;
	}

	public class Renderer : Component {
		bool on = true;
		public bool enabled {
			get { return on; }
			set { Engine.Seen(this is LineRenderer ? name + " line" : name, on, value); on = value; }
		}

		internal override string Show () {
			return (this is LineRenderer ? "line " : "") + (on ? "rendered" : "not rendered");
		}
	}

	public class LineRenderer : Renderer { }

	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	// A texture on screen: its object's position is its centre and its scale its size, as parts of the screen.
	public class GUITexture : Behaviour {
		Texture shown;
		public Texture texture {
			get { return shown; }
			set {
				if (shown != value)
					Engine.Say(name + " shows " + value?.name);
				shown = value;
			}
		}

		public bool HitTest (Vector2 screenPosition) {
			Vector3 centre = transform.position, size = transform.localScale;
			return Mathf.Abs(screenPosition.x / Screen.width - centre.x) <= size.x / 2 && Mathf.Abs(screenPosition.y / Screen.height - centre.y) <= size.y / 2;
		}

		internal override string Show () {
			return (enabled ? "shows " : "disabled, ") + texture?.name;
		}
	}

	// Every clip runs for `length` seconds of game time.
	public class Animation : Behaviour {
		public AnimationClip clip;
		public float length = 1;
		string playing;
		float end;

		public bool Play () {
			return Play(clip.name);
		}

		public bool Play (string animation) {
			playing = animation;
			end = Time.time + length;
			Engine.Say(name + " animates " + animation);
			return true;
		}

		public void CrossFade (string animation, float fadeLength) {
			Play(animation);
		}

		public bool IsPlaying (string animation) {
			return playing == animation && Time.time < end;
		}

		internal override string Show () {
			return IsPlaying(playing) ? "animating " + playing : null;
		}
	}

	public static class GUI {
		public static Color color = new Color(1, 1, 1, 1);
		public static int depth;
		static string drawn;

		// Says what is drawn when it changes to the eye: another texture, or another tenth of alpha.
		public static void DrawTexture (Rect position, Texture image) {
			string seen = image?.name + " at alpha " + color.a.ToString("0.0");
			if (seen != drawn)
				Engine.Say("GUI draws " + seen);
			drawn = seen;
		}
	}
}
