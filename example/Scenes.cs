using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code, each wired as the game wires it in the editor.
/// </summary>
public static class Scenes {

	public static readonly (string name, Action build)[] buildOrder = {
		("MainMenuScene", MainMenu),
		("LevelSelectionScene", LevelSelection),
		("GamePlayScene", GamePlay),
	};

	static GameObject Make (string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject made = new GameObject (name);
		made.transform.parent = parent;
		made.transform.position = new Vector3 (x, y, z);
		return made;
	}

	static T Hidden<T> (T component) where T : Component {
		component.gameObject.SetActive (false);
		return component;
	}

	static void MainMenu () {
		MainMenuController menu = Make ("MainMenu").AddComponent<MainMenuController> ();
		menu.exitCanvas = Hidden (Make ("ExitCanvas").AddComponent<Canvas> ());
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
		picker.totalGameLevels = 10;
		for (int level = 1; level <= 10; ++level) {
			Make ("Lock", Make ("Level" + level, picker.gameLevels.transform).transform);
		}
	}

	static Canvas Screen (string name) {
		return Hidden (Make (name).AddComponent<Canvas> ());
	}

	static Text Label (string name, Canvas canvas) {
		return Make (name, canvas.transform).AddComponent<Text> ();
	}

	/// <summary>
	/// The round: its controllers, the HUD, the objective, end, pause and help screens, and the
	/// joystick's camera.
	/// </summary>
	static void GamePlay () {
		GameObject manager = Make ("GameManager");
		GameplayController round = manager.AddComponent<GameplayController> ();
		GameplayUIController screens = manager.AddComponent<GameplayUIController> ();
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
		round.Joystick = screens.JoyStick = Make ("JoystickCamera", null, 0, 100, 0).AddComponent<Camera> ();
	}
}
