/*
 * Starts level 1 for each test and checks how its scene behaves over simulated time. It covers the
 * joystick under mouse and touch drags, the follow camera's views, the menu camera's orbit, the
 * map markers, where the walker and car start, the car's waypoint loop with its stop for an
 * obstacle, and the bull's animation speed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;
using Xunit;

public class WorldTests : Play {
	public WorldTests () {
		PlayerPrefs.SetInt ("unlockedLevels", 1);
		Do ("call OnPlay", "call OnLevelClick 1");
	}

	static void Near (Vector3 expected, Vector3 actual) {
		// Positions compare within 0.05 units, and the failure message shows both vectors.
		Assert.True (Vector3.Distance (expected, actual) < 0.05f, "expected " + expected + ", was " + actual);
	}

	static Vector3 At (string name) {
		return Find (name).transform.position;
	}

	[Fact]
	public void JoystickFollowsTheDragWithinItsRadius () {
		Do ("wait 3", "call onOnjectiveClosed");
		JoyStick stick = Find ("Knob").GetComponent<JoyStick> ();
		// A drag of 1.5 shows as 0.5 on the knob, while a 30-unit drag down is held to length 1;
		// releasing returns the knob to the centre.
		Do ("mouse 0 0", "mouse 1.5 0");
		Near (new Vector3 (0.5f, 0, 0), stick.GetPosition ());
		Do ("mouse 0 -30");
		Near (new Vector3 (0, -1, 0), stick.GetPosition ());
		Do ("release");
		Near (new Vector3 (0, 0, 0), stick.GetPosition ());
	}

	[Fact]
	public void OnAPhoneOnlyATouchThatBeganOnTheKnobDragsIt () {
		// The platform is set to Android and restored in the finally block, because the engine's
		// state is static and would otherwise carry over into later tests.
		Application.platform = RuntimePlatform.Android;
		try {
			Do ("wait 3", "call onOnjectiveClosed");
			JoyStick stick = Find ("Knob").GetComponent<JoyStick> ();
			// A touch that began at (5, 5), off the knob, leaves it centred, while one that began
			// at (0, 0) moves it.
			Do ("mouse 5 5", "mouse 1.5 0", "release");
			Near (new Vector3 (0, 0, 0), stick.GetPosition ());
			Do ("mouse 0 0", "mouse 1.5 0");
			Near (new Vector3 (0.5f, 0, 0), stick.GetPosition ());
		} finally {
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
	}

	[Fact]
	public void FollowCameraSettlesAndStepsThroughItsFiveViews () {
		SmoothFollowCSharp follow = Find ("Main Camera").GetComponent<SmoothFollowCSharp> ();
		// Six expected offsets for five steps: the last matches the first, yet views 4 and 5
		// follow NewTarget instead of Player. Four seconds per view let the camera settle.
		Vector3[] offsets = {
			new Vector3 (0, 5, -10), new Vector3 (0, 7, 0), new Vector3 (-2, 5, 0), new Vector3 (2, 5, 0), new Vector3 (0, 0.25f, -4.04f), new Vector3 (0, 5, -10)
		};
		for (int view = 0; view < offsets.Length; ++view) {
			if (view > 0) {
				Do ("call campositionfunction");
			}
			Do ("wait 4");
			Assert.Equal (view == 4 || view == 5 ? "NewTarget" : "Player", follow.target.name);
			Near (follow.target.position + offsets [view], At ("Main Camera"));
		}
	}

	[Fact]
	public void MenuCameraOrbitsAndSwitchesToNewTarget () {
		// Back at the menu the camera yaw keeps changing, and its horizontal distance from Bull
		// rounds to 10 at two decimals.
		Do ("call OnHome", "wait 1");
		float yaw = Find ("Main Camera").transform.eulerAngles.y;
		Do ("wait 0.1");
		Assert.NotEqual (yaw, Find ("Main Camera").transform.eulerAngles.y);
		Vector3 fromTarget = At ("Main Camera") - At ("Bull");
		Assert.Equal (10, new Vector3 (fromTarget.x, 0, fromTarget.z).magnitude, 2);
		// Two view steps move the menu camera to one unit above NewTarget.
		Do ("call campositionfunction", "call campositionfunction", "wait 4");
		Near (At ("NewTarget") + new Vector3 (0, 1, 0), At ("Main Camera"));
	}

	[Fact]
	public void MarkersTakeTheirTargetsColourAndPlace () {
		Assert.Equal (Color.green, Find ("PlayerMarker").GetComponent<Renderer> ().material.color);
		Assert.Equal (Color.red, Find ("CarMarker").GetComponent<Renderer> ().material.color);
		Assert.Equal (Color.blue, Find ("CivilianMarker").GetComponent<Renderer> ().material.color);
		Do ("wait 1");
		// The car's marker follows it at a fixed height of 50, and a deactivated civilian's marker
		// stops rendering.
		Near (new Vector3 (At ("Car").x, 50, At ("Car").z), At ("CarMarker"));
		Find ("Civilian").SetActive (false);
		Do ("wait 0.1");
		Assert.False (Find ("CivilianMarker").GetComponent<Renderer> ().enabled);
	}

	[Fact]
	public void WalkerAndCarStartOnTheirPaths () {
		Near (At ("Point0"), At ("Civilian"));
		Near (At ("Waypoint0"), At ("Car"));
		Vector3 towardSecond = At ("Waypoint1") - At ("Waypoint0");
		// The car starts at Waypoint0 and faces Waypoint1.
		Near (towardSecond / towardSecond.magnitude, Find ("Car").transform.forward);
	}

	[Fact]
	public void CarDrivesItsLoopAndStopsForWhatIsAheadThenTurnsBack () {
		WP steering = Find ("Car").GetComponent<WP> ();
		Transform car = Find ("Car").transform;
		List<string> targets = new List<string> ();
		// Over 12 seconds in 0.1-second steps, each target name is recorded once per change, so
		// the list reads as the order of the loop.
		for (int step = 0; step < 120; ++step) {
			Do ("wait 0.1");
			if (targets.Count == 0 || targets [targets.Count - 1] != steering.currentposition.name) {
				targets.Add (steering.currentposition.name);
			}
		}
		Assert.StartsWith ("Waypoint1 Waypoint2 Waypoint3 Waypoint4 Waypoint5 Waypoint6 Waypoint7 Waypoint0 Waypoint1", string.Join (" ", targets));
		while (steering.i != 6) {
			Do ("wait 0.1");
		}
		// Once its index reaches 6, the player is placed 3 units ahead of the car; the car stops
		// and stays put for 7.5 seconds after the player leaves, then aims at Waypoint1 and drives
		// more than 2 units away.
		Find ("Player").transform.position = car.position + car.forward * 3;
		Do ("wait 0.1");
		Vector3 stopped = car.position;
		Find ("Player").transform.position = new Vector3 (100, 0, 100);
		Do ("wait 7.5");
		Near (stopped, car.position);
		Do ("wait 0.5");
		Assert.Equal ("Waypoint1", steering.currentposition.name);
		Do ("wait 0.5");
		Assert.True (Vector3.Distance (stopped, car.position) > 2);
	}

	[Fact]
	public void BullPreChargePlaysAtTripleSpeedAndStartsAgain () {
		Animation bull = Find ("Player").GetComponent<Animation> ();
		Do ("wait 0.2");
		// 0.2 seconds in, the clip time is 0.6, three times real time; 0.2 seconds later it is
		// still playing and back within 0 to 0.4, so it started again.
		Assert.Equal (0.6f, bull ["BullPreCharge"].time, 2);
		Do ("wait 0.2");
		Assert.True (bull.isPlaying);
		Assert.InRange (bull ["BullPreCharge"].time, 0, 0.4f);
	}
}
