/*
 * Builds each scene by creating objects in code and filling in the fields the controllers read.
 * Engine.Load clears the old scene's objects and then calls the build action for the loaded index.
 * Every object made here joins that scene, because the GameObject constructor adds itself to
 * Engine.objects. The scripts are woken only after the whole build returns, so every field set
 * here is in place before any Awake or Start runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Vehicles.Car;

/// <summary>
/// Builds the game's scenes in code, each wired as the game wires it in the editor.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The array index is the level number that Application.LoadLevel(int) takes, and the name is
	/// what LoadLevel(string) searches for. The main menu comes first because Engine.Start loads
	/// index 0.
	/// </summary>
	public static readonly (string name, Action build)[] buildOrder = {
		("MainMenuScene", MainMenu),
		("LevelSelectionScene", LevelSelection),
		("GamePlayScene", GamePlay),
	};

	/// <summary>
	/// The parent is set before the position, and the position setter converts to local
	/// coordinates, so x, y and z are world coordinates whatever the parent is.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject made = new GameObject (name);
		made.transform.parent = parent;
		made.transform.position = new Vector3 (x, y, z);
		return made;
	}

	/// <summary>
	/// A canvas hidden at load.
	/// </summary>
	static Canvas Screen (string name) {
		// While it is hidden, activeInHierarchy is false for the canvas and its children.
		// Engine.Wake and Frame skip their scripts, and Raycast and Host.Show skip their objects,
		// until SetActive(true).
		Canvas screen = Make (name).AddComponent<Canvas> ();
		screen.gameObject.SetActive (false);
		return screen;
	}

	static void MainMenu () {
		MainMenuController menu = Make ("MainMenu").AddComponent<MainMenuController> ();
		menu.exitCanvas = Screen ("ExitCanvas");
		Transform bull = Make ("Bull").transform;
		GameObject camera = Make ("Main Camera", null, 0, 5, -10);
		camera.AddComponent<Camera> ();
		SmoothFollowCSharpMainMenu orbit = camera.AddComponent<SmoothFollowCSharpMainMenu> ();
		orbit.target = bull;
		orbit.NewTarget = Make ("NewTarget", bull, 0, 1, 2).transform;
	}

	/// <summary>
	/// The levels are the children of "Levels" in level order, each with its "Lock".
	/// </summary>
	static void LevelSelection () {
		LevelSelectionController picker = Make ("LevelSelection").AddComponent<LevelSelectionController> ();
		picker.gameLevels = Make ("Levels");
		// This count must match the ten Level children made below, and the level tests check all
		// ten of them.
		picker.totalGameLevels = 10;
		for (int level = 1; level <= 10; ++level) {
			// Each level object gets a child named Lock, which the tests look up with
			// FindChild("Lock").
			Make ("Lock", Make ("Level" + level, picker.gameLevels.transform).transform);
		}
	}

	static Text Label (string name, Canvas canvas) {
		return Make (name, canvas.transform).AddComponent<Text> ();
	}

	/// <summary>
	/// The round: its controllers, the HUD, the objective, end, pause and help screens, the
	/// joystick; the bull, its follow camera, a car on a loop of waypoints, a walker on its path
	/// and their minimap markers.
	/// </summary>
	static void GamePlay () {
		GameObject manager = Make ("GameManager");
		GameplayController round = manager.AddComponent<GameplayController> ();
		GameplayUIController screens = manager.AddComponent<GameplayUIController> ();
		// The chained assignment hands the same canvas to both controllers.
		round.HUDCanvas = screens.HUDCanvas = Make ("HUDCanvas").AddComponent<Canvas> ();
		round.TimeText = Label ("TimeText", round.HUDCanvas);
		round.ScoreText = Label ("ScoreText", round.HUDCanvas);
		round.VKilledText = Label ("VKilledText", round.HUDCanvas);
		round.CKilledText = Label ("CKilledText", round.HUDCanvas);
		round.timeSlider = Make ("TimeSlider", round.HUDCanvas.transform).AddComponent<Slider> ();
		round.ObjectiveCanvas = Screen ("ObjectiveCanvas");
		round.ObjectiveText = Label ("ObjectiveText", round.ObjectiveCanvas);
		round.completedCanvas = Screen ("CompletedCanvas");
		round.ScoreTextComplete = Label ("ScoreTextComplete", round.completedCanvas);
		round.failedCanvas = Screen ("FailedCanvas");
		round.ScoreTextFail = Label ("ScoreTextFail", round.failedCanvas);
		screens.pauseCanvas = Screen ("PauseCanvas");
		screens.HelpCanvas = Screen ("HelpCanvas");
		// With the camera unrotated, screen point (0, 0) gives a ray from (0, 100, 0) along +z.
		// That ray meets the knob's radius-0.5 sphere at (0, 100, 5) at distance 5 - 0.5 = 4.5. A
		// screen point more than 0.5 units from the origin misses the knob.
		round.Joystick = screens.JoyStick = Make ("JoystickCamera", null, 0, 100, 0).AddComponent<Camera> ();
		GameObject knob = Make ("Knob", round.Joystick.transform, 0, 100, 5);
		knob.AddComponent<Collider> ();
		knob.AddComponent<JoyStick> ().cameraObject = round.Joystick.gameObject;

		round.bull = Make ("Player");
		round.bull.AddComponent<Collider> ();
		// The indexer finds the clip only by the name BullPreCharge. After Play, isPlaying stays
		// true for one scaled second at speed 1.
		round.bull.AddComponent<Animation> ().clip = new AnimationClip { name = "BullPreCharge", length = 1 };
		round.bull.AddComponent<animationhandling> ();
		GameObject camera = Make ("Main Camera", null, 0, 10, -10);
		camera.AddComponent<Camera> ();
		SmoothFollowCSharp follow = camera.AddComponent<SmoothFollowCSharp> ();
		follow.target = round.bull.transform;
		follow.NewTarget = Make ("NewTarget", round.bull.transform, 0, 1, 2).transform;

		GameObject path = Make ("Path");
		for (int i = 0; i < 8; ++i) {
			// This makes eight points 45 degrees apart on a circle of radius 20. For example, i =
			// 0 gives (0, 0, 20) and i = 2 gives (20, 0, 0).
			Make ("Waypoint" + i, path.transform, 20 * MathF.Sin (i * MathF.PI / 4), 0, 20 * MathF.Cos (i * MathF.PI / 4));
		}
		GameObject car = Make ("Car");
		// This collider has twice the default 0.5 radius.
		car.AddComponent<Collider> ().radius = 1;
		WP steering = car.AddComponent<WP> ();
		steering.Path = path;
		steering.Car = car;
		steering.Script = car.AddComponent<CarAIControl> ();
		steering.ControlScript = car.AddComponent<CarController> ();
		// As a child placed half a unit ahead along z, this object moves and turns with the car.
		steering.raycastobject = Make ("RaycastObject", car.transform, 0, 0, 0.5f);
		car.AddComponent<StartPositionForVehicles> ();

		GameObject walk = Make ("WalkPath");
		Make ("Point0", walk.transform, 30, 0, 30);
		Make ("Point1", walk.transform, 40, 0, 30);
		GameObject civilian = Make ("Civilian");
		civilian.AddComponent<hoMove> ().pathContainer = walk.transform;
		civilian.AddComponent<StartPosition> ();

		foreach (GameObject target in new[] { round.bull, car, civilian }) {
			// Each marker is named after its target (PlayerMarker, CarMarker, CivilianMarker) and
			// sits at height 50.
			GameObject marker = Make (target.name + "Marker", null, 0, 50, 0);
			marker.AddComponent<Renderer> ();
			marker.AddComponent<MapPositions> ().TargetOriginal = target;
		}
	}
}
