/*
 * Drives whole rounds through the menu and level screens by sending commands to the host, then
 * reads UI texts, which canvases are active, the time scale and the saved settings. Each test
 * starts from the main menu with no saved settings. One civilian scores 5 and ends no level by
 * itself. A finished level raises "unlockedLevels" only when it was the highest unlocked one.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : Play {
	/// <summary>
	/// Stores the unlocked count before opening the level picker, then clicks the given level.
	/// </summary>
	static void Round (int level, int unlocked) {
		PlayerPrefs.SetInt ("unlockedLevels", unlocked);
		Do ("call OnPlay", "call OnLevelClick " + level);
	}

	static string Text (string name) {
		return Find (name).GetComponent<Text> ().text;
	}

	static bool Shown (string name) {
		return Find (name).activeSelf;
	}

	[Fact]
	public void LevelFourIsTypedOutPlayedAndUnlocksTheNext () {
		Round (4, 4);
		Do ("wait 1");
		// One second in, the objective text has only partly appeared, and the HUD and joystick
		// stay hidden until the objective is closed.
		Assert.Equal ("Hit 2 Civi", Text ("ObjectiveText"));
		Assert.False (Shown ("HUDCanvas") || Shown ("JoystickCamera"));
		Do ("wait 2", "call onOnjectiveClosed");
		Assert.Equal ("Hit 2 Civilians and 1 Vehicle.", Text ("ObjectiveText"));
		Assert.True (Shown ("HUDCanvas") && Shown ("JoystickCamera") && !Shown ("ObjectiveCanvas"));
		// Two civilians alone leave the level unfinished because it also asks for one vehicle.
		Do ("call CivilianKilledAddition", "call CivilianKilledAddition");
		Assert.Equal ("2", Text ("CKilledText"));
		Assert.False (Shown ("CompletedCanvas"));
		Do ("call CarKilledAddition");
		Assert.Equal ("1", Text ("VKilledText"));
		// The vehicle hit completes the objective; 2 civilians at 5 each plus the vehicle make 15,
		// so the vehicle also counts 5.
		Assert.Equal ("15", Text ("ScoreText"));
		Assert.True (Shown ("CompletedCanvas") && !Shown ("HUDCanvas") && !Shown ("JoystickCamera"));
		Assert.Equal ("Score : 15", Text ("ScoreTextComplete"));
		// Completion freezes the game, and since level 4 was the highest unlocked, the count rises
		// from 4 to 5.
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (5, PlayerPrefs.GetInt ("unlockedLevels"));
	}

	[Fact]
	public void PauseStopsTheTimerResumeRestartsItNextAndHomeLoad () {
		Round (2, 2);
		Do ("wait 2", "call onOnjectiveClosed");
		Assert.Equal ("98", Text ("TimeText"));
		// Three paused seconds leave the timer at 98, and one resumed second takes it to 97.
		Do ("call OnPause", "wait 3");
		Assert.True (Shown ("PauseCanvas") && !Shown ("HUDCanvas"));
		Assert.Equal ("98", Text ("TimeText"));
		Do ("call OnResume", "wait 1");
		Assert.False (Shown ("PauseCanvas"));
		Assert.Equal ("97", Text ("TimeText"));
		// Next moves to level 3 and also unlocks it, because level 2 was the highest unlocked.
		Do ("call OnNext", "wait 2");
		Assert.Equal (3, PlayerPrefs.GetInt ("levelNumber"));
		Assert.Equal (3, PlayerPrefs.GetInt ("unlockedLevels"));
		Assert.Equal ("Hit 1 Vehicle.", Text ("ObjectiveText"));
		Do ("call OnHelp");
		Assert.True (Shown ("HelpCanvas"));
		// Help freezes time, and going home restores the normal time scale of 1.
		Assert.Equal (0, Time.timeScale);
		Do ("call OnHome");
		Assert.Equal ("MainMenuScene", Scene);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void NextAfterTheLastLevelPlaysItAgainAndThePickerOpens () {
		Round (10, 10);
		// Seven passes hit seven civilians, and only the first five also hit a vehicle, giving the
		// 7 and 5 that level 10 asks for.
		for (int hit = 0; hit < 7; ++hit) {
			Do ("call CivilianKilledAddition", hit < 5 ? "call CarKilledAddition" : "");
		}
		// With no level after 10, Next replays level 10, as its objective text shows, and the
		// picker then still shows level 10 unlocked without any exception printed.
		Do ("call OnNext", "wait 4");
		Assert.Equal ("Hit 7 Civilian and 5 Vehicles.", Text ("ObjectiveText"));
		Do ("call OnHome", "call OnPlay");
		Assert.False (Find ("Level10").transform.FindChild ("Lock").gameObject.activeSelf);
		Assert.DoesNotContain ("Exception", output.ToString ());
	}

	[Fact]
	public void RunningOutOfTimeFailsTheLevel () {
		Round (3, 3);
		// One civilian then 72 seconds of waiting runs the clock out: the level fails with a score
		// of 5 and unlocks nothing.
		Do ("call CivilianKilledAddition", "wait 72");
		Assert.True (Shown ("FailedCanvas"));
		Assert.False (Shown ("CompletedCanvas"));
		Assert.Equal ("Score : 5", Text ("ScoreTextFail"));
		Assert.Equal (3, PlayerPrefs.GetInt ("unlockedLevels"));
	}

	[Fact]
	public void ReplayingALowerLevelUnlocksNothing () {
		Round (1, 5);
		Do ("call CivilianKilledAddition", "call CivilianKilledAddition");
		Assert.True (Shown ("CompletedCanvas"));
		Assert.Equal (5, PlayerPrefs.GetInt ("unlockedLevels"));
	}

	[Fact]
	public void TwoEndsInARowShowDifferentAds () {
		Round (1, 1);
		// Each pass takes only the text printed by the hit that ends the round, then replays, so
		// the two captured ends can be compared.
		string[] ads = new string[2];
		for (int end = 0; end < 2; ++end) {
			Do ("call CivilianKilledAddition");
			int before = output.ToString ().Length;
			Do ("call CivilianKilledAddition");
			ads [end] = output.ToString ().Substring (before);
			Do ("call OnReplay");
		}
		Assert.Contains ("Ad: ", ads [0]);
		Assert.Contains ("Ad: ", ads [1]);
		Assert.NotEqual (ads [0], ads [1]);
	}
}
