// Stand-in for the Unity engine's values and services that src/ calls: vectors, rotations, time,
// saved settings, input, the application and the log. Input and the platform are set by whoever
// plays the host.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward {
			get { return new Vector3 (0, 0, 1); }
		}

		public float magnitude {
			get { return MathF.Sqrt (Dot (this, this)); }
		}

		public static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 ClampMagnitude (Vector3 vector, float maxLength) {
			return vector.magnitude > maxLength ? vector * (maxLength / vector.magnitude) : vector;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator / (Vector3 a, float d) {
			return new Vector3 (a.x / d, a.y / d, a.z / d);
		}

		public override string ToString () {
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	/// <summary>
	/// Euler angles in degrees, turned about z, then x, then y, as the engine does.
	/// </summary>
	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion (0, 0, 0, 1); }
		}

		public static Quaternion Euler (float x, float y, float z) {
			return Turn (new Vector3 (0, 1, 0), y) * Turn (new Vector3 (1, 0, 0), x) * Turn (new Vector3 (0, 0, 1), z);
		}

		static Quaternion Turn (Vector3 axis, float degrees) {
			float half = degrees * MathF.PI / 360;
			Vector3 v = axis * MathF.Sin (half);
			return new Quaternion (v.x, v.y, v.z, MathF.Cos (half));
		}

		/// <summary>
		/// Faces along forward, upright.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward) {
			float flat = MathF.Sqrt (forward.x * forward.x + forward.z * forward.z);
			return Euler (MathF.Atan2 (-forward.y, flat) * 180 / MathF.PI, MathF.Atan2 (forward.x, forward.z) * 180 / MathF.PI, 0);
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		/// <summary>
		/// Each angle in 0 to 360.
		/// </summary>
		public Vector3 eulerAngles {
			get {
				float pitch = MathF.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1));
				float yaw = MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float roll = MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				Vector3 degrees = new Vector3 (pitch, yaw, roll) * (180 / MathF.PI);
				return new Vector3 ((degrees.x + 360) % 360, (degrees.y + 360) % 360, (degrees.z + 360) % 360);
			}
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 axis = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (axis, v) * 2;
			return v + t * q.w + Vector3.Cross (axis, t);
		}
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}

		/// <summary>
		/// Lerps the short way round.
		/// </summary>
		public static float LerpAngle (float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			return Lerp (a, a + (delta > 180 ? delta - 360 : delta), t);
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			// A zero direction gives NaN components here. Unity's normalization leaves such a
			// direction at zero instead.
			this.direction = direction / direction.magnitude;
		}

		public Vector3 GetPoint (float distance) {
			return origin + direction * distance;
		}
	}

	public struct Plane {
		Vector3 normal, point;

		public void SetNormalAndPosition (Vector3 inNormal, Vector3 inPoint) {
			normal = inNormal;
			point = inPoint;
		}

		public bool Raycast (Ray ray, out float enter) {
			float facing = Vector3.Dot (ray.direction, normal);
			enter = facing == 0 ? 0 : Vector3.Dot (point - ray.origin, normal) / facing;
			return enter > 0;
		}
	}

	public struct Color {
		public float r, g, b;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public static Color green {
			get { return new Color (0, 1, 0); }
		}

		public static Color red {
			get { return new Color (1, 0, 0); }
		}

		public static Color blue {
			get { return new Color (0, 0, 1); }
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// The frame's time times timeScale.
		/// </summary>
		public static float deltaTime;
	}

	/// <summary>
	/// Kept in memory for the run; scene loads leave it as it is.
	/// </summary>
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			return values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public enum RuntimePlatform {
		LinuxPlayer,
		Android,
		IPhonePlayer,
	}

	public static class Application {
		public static RuntimePlatform platform;

		public static int loadedLevel {
			get { return Engine.loadedLevel; }
		}

		/// <summary>
		/// The scene loads at the start of the next frame.
		/// </summary>
		public static void LoadLevel (int index) {
			Engine.pendingLevel = index;
		}

		/// <summary>
		/// A name that is not in the build order gives index -1. Frame reads -1 as no pending load,
		/// so nothing loads and nothing is logged, whereas Unity logs an error.
		/// </summary>
		public static void LoadLevel (string name) {
			LoadLevel (Array.FindIndex (Engine.scenes, scene => scene.name == name));
		}

		/// <summary>
		/// In this stub the URL is only printed and nothing is opened.
		/// </summary>
		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		/// <summary>
		/// Instead of closing the player as Unity does, this prints a line and sets Engine.quit,
		/// which ends Host's read loop.
		/// </summary>
		public static void Quit () {
			Console.WriteLine ("Application.Quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Escape is the only key defined here. Any other key name makes Enum.Parse in Host throw, and
	/// Host then prints an unknown command.
	/// </summary>
	public enum KeyCode {
		Escape,
	}

	public enum TouchPhase {
		Began,
		Moved,
		Ended,
		Canceled,
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	/// <summary>
	/// Only the left mouse button; a button's Down and Up, and a key's Down, are true in the frame
	/// it changed.
	/// </summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		internal static bool mouseWasHeld;
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> keysWereHeld = new HashSet<KeyCode> ();

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch (int index) {
			return touches [index];
		}

		public static bool GetMouseButton (int button) {
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseHeld && !mouseWasHeld;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && !mouseHeld && mouseWasHeld;
		}

		public static bool GetKeyDown (KeyCode key) {
			return keysHeld.Contains (key) && !keysWereHeld.Contains (key);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}
