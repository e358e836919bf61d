using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the scenes and turns typed commands, one a line, into the
/// player's clicks, keys, pointer and time.
/// </summary>
public static class Host {
	const float frame = 1 / 30f;

	static void Main () {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Do (line);
		}
	}

	/// <summary>
	/// Registers the scenes in build order and runs the first frame of the first.
	/// </summary>
	public static void Start () {
		Engine.Start (Scenes.buildOrder);
		Engine.Frame (frame);
	}

	public static void Do (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length == 0 ? "" : words [0]) {
			case "":
				return;
			case "call":
				Call (words [1], words.Length > 2 ? new object[] { int.Parse (words [2]) } : new object[0]);
				return;
			case "wait":
				for (int n = (int)Math.Round (Number (words [1]) / frame); n > 0; --n) {
					Engine.Frame (frame);
				}
				return;
			case "key":
				KeyCode key = Enum.Parse<KeyCode> (words [1]);
				Input.keysHeld.Add (key);
				Engine.Frame (frame);
				Input.keysHeld.Remove (key);
				return;
			case "mouse":
				Pointer (true, new Vector2 (Number (words [1]), Number (words [2])));
				return;
			case "release":
				Pointer (false, new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				return;
			case "show":
				Show ();
				return;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
		}
		Console.WriteLine ("unknown command: " + line);
	}

	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Calls the method on the active behaviour that has it, as a button does, then runs a frame.
	/// </summary>
	static void Call (string name, object[] arguments) {
		Type[] types = Array.ConvertAll (arguments, argument => argument.GetType ());
		MonoBehaviour target = Engine.Behaviours ().Find (b => b.enabled && b.gameObject.activeInHierarchy && b.GetType ().GetMethod (name, types) != null);
		if (target == null) {
			Console.WriteLine ("unknown method: " + name);
			return;
		}
		try {
			target.GetType ().GetMethod (name, types).Invoke (target, arguments);
		} catch (TargetInvocationException e) {
			Console.WriteLine (e.InnerException);
		}
		Engine.Frame (frame);
	}

	/// <summary>
	/// The left button at a screen point: a press, then drags, until it is let go; on a phone the
	/// same as one finger's touch.
	/// </summary>
	static void Pointer (bool held, Vector2 at) {
		TouchPhase phase = !held ? TouchPhase.Ended : Input.mouseHeld ? TouchPhase.Moved : TouchPhase.Began;
		Input.mousePosition = at;
		Input.mouseHeld = held;
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			Input.touches = new Touch[] { new Touch { position = at, phase = phase } };
		}
		Engine.Frame (frame);
		if (!held) {
			Input.touches = new Touch[0];
		}
	}

	static void Show () {
		Console.WriteLine (Engine.scenes [Application.loadedLevel].name);
		foreach (GameObject o in Engine.objects) {
			if (o.transform.parent == null) {
				Show (o.transform, "  ");
			}
		}
		foreach (var pref in PlayerPrefs.values) {
			Console.WriteLine ("PlayerPrefs " + pref.Key + " = " + pref.Value);
		}
	}

	static void Show (Transform shown, string indent) {
		if (!shown.gameObject.activeSelf) {
			return;
		}
		Text text = shown.GetComponent<Text> ();
		Console.WriteLine (indent + shown.name + " " + shown.position + (text == null ? "" : " \"" + text.text + "\""));
		for (int i = 0; i < shown.childCount; ++i) {
			Show (shown.GetChild (i), indent + "  ");
		}
	}
}
