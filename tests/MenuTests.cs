/*
 * Plays the main menu and the level picker through command lines like Host's. The tests check the
 * scene name, whether objects are active, the printed output and the values in PlayerPrefs. A
 * "call" command runs the named method on whichever live behaviour has it.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Play {
	[Fact]
	public void MenuStartsTheAdsAndItsButtonsWork () {
		Assert.Contains ("Ads: load AdMob, Chartboost and LeadBolt", output.ToString ());
		Assert.Contains ("Ads: initialize Unity Ads", output.ToString ());
		Do ("key Escape");
		Assert.True (Find ("ExitCanvas").activeSelf);
		// Escape opens the exit canvas, OnNo closes it, and OnExit opens it again.
		Do ("call OnNo");
		Assert.False (Find ("ExitCanvas").activeSelf);
		Do ("call OnExit");
		Assert.True (Find ("ExitCanvas").activeSelf);
		Do ("call OnMoreGames", "call OnRateUs");
		Assert.Contains ("OpenURL market://search?q=pub:Sample Publisher", output.ToString ());
		Assert.Contains ("OpenURL market://details?id=com.example.game", output.ToString ());
		Do ("call OnYes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void PlayOpensTheLevelPicker () {
		Do ("call OnPlay");
		Assert.Equal ("LevelSelectionScene", Scene);
	}
}

public class LevelSelectionTests : Play {
	/// <summary>
	/// A level counts as locked while its Lock child is active.
	/// </summary>
	static bool Locked (int level) {
		return Find ("Level" + level).transform.FindChild ("Lock").gameObject.activeSelf;
	}

	[Fact]
	public void FirstRunUnlocksLevelOneAndLeavesEveryLockOn () {
		Do ("call OnPlay");
		Assert.Equal (1, PlayerPrefs.GetInt ("unlockedLevels"));
		for (int level = 1; level <= 10; ++level) {
			Assert.True (Locked (level));
		}
	}

	[Fact]
	public void OnlyUnlockedLevelsOpen () {
		// This is set before OnPlay so that the picker scene finds it when it starts; PlayerPrefs
		// survives scene loads.
		PlayerPrefs.SetInt ("unlockedLevels", 3);
		Do ("call OnPlay");
		Assert.True (Locked (1));
		Assert.False (Locked (2));
		Assert.False (Locked (3));
		Assert.True (Locked (4));
		// Host parses the third word as an int, so Call looks for an OnLevelClick overload that
		// takes an int.
		Do ("call OnLevelClick 4");
		Assert.Equal ("LevelSelectionScene", Scene);
		Do ("call OnLevelClick 3");
		Assert.Equal ("GamePlayScene", Scene);
		Assert.Equal (3, PlayerPrefs.GetInt ("levelNumber"));
	}

	[Fact]
	public void BackGoesHome () {
		Do ("call OnPlay", "call OnBackClick");
		Assert.Equal ("MainMenuScene", Scene);
	}
}
