// The start of the program: it does Unity's part. It sets up the scenes (Scenes.cs), loads "MainMenu",
// then runs the commands of standard input, one a line, each as the README says.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Reads commands until standard input ends; a blank line does nothing, and a bad line is reported
/// and skipped.
/// </summary>
public static class Program {

	public static void Main () {
		// Must come before LoadLevel, which looks the level's builder up in Engine.levels by name.
		Scenes.Register();
		Engine.LoadLevel("MainMenu");
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Run (string line) {
		// RemoveEmptyEntries makes a blank line an empty array, so FirstOrDefault gives null and
		// the null case skips it; rest joins the words after the command with single spaces, so
		// "show Main Camera" names "Main Camera".
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join(" ", w.Skip(1));
		try {
			switch (w.FirstOrDefault()) {
			case null:
				break;
			case "frames":
				// "frames 3" runs three frames; zero or a negative count runs none.
				for (int i = int.Parse(w[1]); i > 0; i--)
					Engine.Frame();
				break;
			case "click":
				GameObject clicked = GameObject.Find(rest) ?? throw new ArgumentException("no active object " + rest);
				// Both mouse messages go to the object's scripts before one frame is run.
				Engine.Send(clicked, "OnMouseDown", null);
				Engine.Send(clicked, "OnMouseUp", null);
				Engine.Frame();
				break;
			case "send":
				// A fourth word is parsed as a bool and passed; without it the message carries
				// null.
				Named(w[1]).SendMessage(w[2], w.Length > 3 ? bool.Parse(w[3]) : null);
				break;
			case "mouse":
				// This input lasts one frame only, since Engine.Frame clears Input at its end;
				// give it before "frames".
				Input.axes["Mouse X"] = float.Parse(w[1]);
				Input.axes["Mouse Y"] = float.Parse(w[2]);
				break;
			case "button":
				Input.buttons.Add(w[1]);
				break;
			case "key":
				Input.keys.Add(Enum.Parse<KeyCode>(w[1]));
				break;
			case "touch":
				Touch touch = new Touch { position = new Vector2(float.Parse(w[1]), float.Parse(w[2])), phase = Enum.Parse<TouchPhase>(w[3]) };
				// Touches are appended, so several touch lines before one frame give that frame
				// several touches.
				Input.touches = Input.touches.Append(touch).ToArray();
				break;
			case "platform":
				Application.platform = Enum.Parse<RuntimePlatform>(w[1]);
				break;
			case "hit":
				// Each side gets a Collision naming the other object.
				Engine.Send(Named(w[1]), "OnCollisionEnter", new Collision { gameObject = Named(w[2]) });
				Engine.Send(Named(w[2]), "OnCollisionEnter", new Collision { gameObject = Named(w[1]) });
				break;
			case "enter":
				Engine.Send(Named(w[1]), "OnTriggerEnter", Named(w[2]).GetComponent<Collider>());
				Engine.Send(Named(w[2]), "OnTriggerEnter", Named(w[1]).GetComponent<Collider>());
				break;
			case "rest":
				// Zeroes every Rigidbody's motion, since the stub's bodies never slow down by
				// themselves.
				foreach (Rigidbody body in Engine.objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
					body.velocity = body.angularVelocity = Vector3.zero;
				break;
			case "show":
				Console.WriteLine(Engine.Show(Named(rest)));
				break;
			default:
				throw new ArgumentException("no such command");
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine("not understood: " + line + " (" + e.Message + ")");
		}
	}

	// An object by name, active or not.
	static GameObject Named (string name) {
		// The list scan also finds inactive objects; with duplicate names the first one wins.
		return GameObject.Find(name) ?? Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
	}
}
