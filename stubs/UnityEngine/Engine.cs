// Stand-in for the Unity engine, not a rebuild of it: the scene objects, scripts and frame loop that
// src/ runs on. Scenes are built in code by the host, nothing is drawn, and physics is ray casts
// against sphere colliders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host's side of the engine: the scenes in build order, the loaded scene's objects and
	/// the frame loop that sends the scripts their messages.
	/// </summary>
	public static class Engine {
		public static (string name, Action build)[] scenes = new (string, Action)[0];
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static int loadedLevel = -1, pendingLevel = -1, frameCount;
		/// <summary>Scaled seconds since the start; timeScale 0 stops it.</summary>
		internal static double clock;
		internal static readonly List<Routine> routines = new List<Routine> ();

		/// <summary>
		/// Registers the scenes in build order and loads the first at the next frame.
		/// </summary>
		public static void Start (params (string name, Action build)[] buildOrder) {
			scenes = buildOrder;
			quit = false;
			Time.timeScale = 1;
			Input.mouseHeld = false;
			Input.touches = new Touch[0];
			Input.keysHeld.Clear ();
			Application.LoadLevel (0);
		}

		public static List<MonoBehaviour> Behaviours () {
			return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		/// <summary>
		/// One frame: a pending load, then Start, Update, due coroutines and invokes, LateUpdate.
		/// </summary>
		public static void Frame (float seconds) {
			if (pendingLevel >= 0) {
				Load ();
			}
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ()) {
				if (Live (b) && !b.started) {
					Wake (b);
					b.started = true;
					Call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in Behaviours ()) {
				if (Live (b) && b.started) {
					Call (b, "Update");
				}
			}
			foreach (Routine r in routines.ToArray ()) {
				if (Live (r.owner) && r.frame < frameCount && clock + 1e-4 >= r.due) {
					Step (r);
				}
			}
			foreach (MonoBehaviour b in Behaviours ()) {
				if (Live (b) && b.started) {
					Call (b, "LateUpdate");
				}
			}
			Input.mouseWasHeld = Input.mouseHeld;
			Input.keysWereHeld.Clear ();
			Input.keysWereHeld.UnionWith (Input.keysHeld);
		}

		/// <summary>
		/// Replaces every object of the old scene, with its coroutines and invokes, by the new one,
		/// and wakes the new scene's scripts once all of it is wired.
		/// </summary>
		static void Load () {
			loadedLevel = pendingLevel;
			pendingLevel = -1;
			objects.Clear ();
			routines.Clear ();
			scenes [loadedLevel].build ();
			foreach (MonoBehaviour b in Behaviours ()) {
				Wake (b);
			}
		}

		static void Wake (MonoBehaviour b) {
			if (!b.awake && b.gameObject.activeInHierarchy) {
				b.awake = true;
				Call (b, "Awake");
			}
		}

		static bool Live (MonoBehaviour b) {
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Calls a script's method by name, public or not; an exception is printed and the frame
		/// goes on.
		/// </summary>
		internal static object Call (MonoBehaviour b, string method) {
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				return m == null ? null : m.Invoke (b, null);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
				return null;
			}
		}

		/// <summary>
		/// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that much scaled
		/// time.
		/// </summary>
		internal static void Step (Routine r) {
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Console.WriteLine (e);
				more = false;
			}
			routines.Remove (r);
			if (more) {
				WaitForSeconds wait = r.body.Current as WaitForSeconds;
				r.due = clock + (wait == null ? 0 : wait.seconds);
				r.frame = frameCount;
				routines.Add (r);
			}
		}
	}

	class Routine {
		public MonoBehaviour owner;
		public IEnumerator body;
		public double due;
		public int frame;
	}

	public class Object {
		public static implicit operator bool (Object exists) {
			return !ReferenceEquals (exists, null);
		}
	}

	public class GameObject : Object {
		public string name;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>
		/// A new object belongs to the loaded scene.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		/// <summary>
		/// An inactive parent hides its children.
		/// </summary>
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string name {
			get { return gameObject.name; }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer> (); }
		}

		public Animation animation {
			get { return GetComponent<Animation> (); }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		public Coroutine StartCoroutine (string methodName) {
			return StartCoroutine ((IEnumerator)Engine.Call (this, methodName));
		}

		/// <summary>
		/// Runs the routine at once up to its first yield, as the engine does.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			Engine.Step (new Routine { owner = this, body = routine });
			return new Coroutine ();
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			StartCoroutine (Repeat (methodName, time, repeatRate));
		}

		IEnumerator Repeat (string methodName, float time, float repeatRate) {
			yield return new WaitForSeconds (time);
			while (true) {
				Engine.Call (this, methodName);
				yield return new WaitForSeconds (repeatRate);
			}
		}
	}

	public class Coroutine {
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Positions and rotations are kept relative to the parent, so children move and turn with it.
	/// </summary>
	public class Transform : Component {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public Transform FindChild (string name) {
			return children.Find (child => child.name == name);
		}

		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation (target.position - position);
		}
	}

	/// <summary>
	/// Orthographic: a screen point lies one world unit per pixel along the camera's right and up
	/// from its position, and the ray points along its forward.
	/// </summary>
	public class Camera : Component {
		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray (transform.position + transform.rotation * new Vector3 (position.x, position.y, 0), transform.forward);
		}
	}

	public class Canvas : Component {
	}

	public class Material {
		public Color color;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();
	}

	/// <summary>
	/// A sphere round its object's position.
	/// </summary>
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		/// <summary>
		/// The nearest active collider that the ray enters; a ray that starts inside one does not
		/// hit it.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit ();
			foreach (GameObject o in Engine.objects) {
				Collider sphere = o.GetComponent<Collider> ();
				if (sphere == null || !o.activeInHierarchy) {
					continue;
				}
				Vector3 toCentre = o.transform.position - ray.origin;
				float along = Vector3.Dot (toCentre, ray.direction);
				float squaredMiss = Vector3.Dot (toCentre, toCentre) - along * along;
				float squaredRadius = sphere.radius * sphere.radius;
				if (toCentre.magnitude <= sphere.radius || along <= 0 || squaredMiss > squaredRadius) {
					continue;
				}
				float distance = along - MathF.Sqrt (squaredRadius - squaredMiss);
				if (hitInfo.collider == null || distance < hitInfo.distance) {
					hitInfo.collider = sphere;
					hitInfo.distance = distance;
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			return Raycast (new Ray (origin, direction), out hitInfo) && hitInfo.distance <= maxDistance;
		}
	}

	public class AnimationClip {
		public string name;
		public float length;
	}

	public class AnimationState {
		public float speed = 1;
		internal bool playing;
		internal double startedAt;

		/// <summary>
		/// How far into the clip it is: scaled seconds since Play times speed.
		/// </summary>
		public float time {
			get { return playing ? (float)((Engine.clock - startedAt) * speed) : 0; }
		}
	}

	/// <summary>
	/// Plays its one clip, the default, for length divided by speed in scaled time.
	/// </summary>
	public class Animation : Component {
		public AnimationClip clip;
		readonly AnimationState state = new AnimationState ();

		public AnimationState this [string name] {
			get { return clip != null && clip.name == name ? state : null; }
		}

		public bool isPlaying {
			get { return state.playing && state.time < clip.length; }
		}

		public void Play () {
			state.playing = true;
			state.startedAt = Engine.clock;
		}
	}

	[AttributeUsage (AttributeTargets.All)]
	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}
}
