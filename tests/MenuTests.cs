/*
 * These tests drive the menu scene: level buttons open or locked by the stored unlock count, the
 * loading delay into GamePlay, the lock notice, the back and exit dialogs, and click sounds. They
 * also check that unlock progress stored in PlayerPrefs carries across repeated plays and new
 * Sessions. Preferences are set with "set", and "show" or a short wait lets the menus draw them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void LevelSelectionShowsTheMissionsButtonsOpenAsFarAsUnlocked(){
		// Mission 2 shows levels 11 to 20. The button arrays are indexed by level number, and with
		// TotalUnlockLevels 13 level 12 is the last open one, since a level opens only below the
		// stored count.
		Do("set SelectedMission 2", "set TotalUnlockLevels 13", "show");
		Assert.Null(Find("Level_10"));
		Assert.NotNull(Find("Level_20"));
		Assert.Equal("level_box", Selection.levelBtns[12].normalSprite);
		Assert.Equal("12", Selection.levelLabels[12].text);
		Assert.Equal("level_box_locked", Selection.levelBtns[13].normalSprite);
		Assert.False(Selection.levelLabels[13].gameObject.activeSelf);
	}

	[Fact]
	public void AnOpenLevelIsSavedAndLoadsGamePlayTwoSecondsLater(){
		// Level 1 is open without any preferences set. Its scene switch must not happen by 1.8 s
		// and must have happened by 2.1 s.
		Do("click Level_1 LevelClicked");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevels"));
		Assert.Contains("LoadingScreen(Clone)", UnderRoot());
		Do("wait 1.8");
		Assert.Equal("Menu", Application.loadedLevelName);
		Do("wait 0.3");
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void ALockedLevelShowsLevelLockedOnItsButtonForAMoment(){
		// Level 2 is locked by default, so its button gets a LevelLocked child that is gone by 0.8
		// s, and no scene is loaded.
		Do("click Level_2 LevelClicked");
		Assert.Contains(Find("Level_2").transform.Children(), t => t.gameObject.name == "LevelLocked(Clone)");
		Do("wait 0.8");
		Assert.DoesNotContain(Find("Level_2").transform.Children(), t => t.gameObject.name == "LevelLocked(Clone)");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BackBringsUpMissionSelection(){
		Do("click LevelSelection BackToMainMenu");
		Assert.Equal(new[]{ "ExitMenu", "MissionSelection(Clone)" }, UnderRoot());
	}

	[Fact]
	public void ExitDialogQuitsOnYesAndGoesBackToTheMainMenuOnNoOrEscape(){
		// Quitting happens one frame after Yes, not during the click itself.
		Do("click ExitMenu Btn_Yes");
		Assert.False(Engine.quitRequested);
		Do("wait 0.1");
		Assert.True(Engine.quitRequested);

		// Both ways out of the exit dialog, each from a new Session, must leave the same two
		// screens under the root.
		foreach(string no in new[]{ "click ExitMenu Btn_No", "key Escape" }){
			new Session();
			Do(no);
			Assert.Equal(new[]{ "LevelSelection", "MainMenu(Clone)" }, UnderRoot());
		}
	}

	[Fact]
	public void EveryButtonClicks(){
		// Stage's own click on Level_1 is not counted, because Stage throws away what its commands
		// print. That leaves five clicks: Level_2, Btn_No, BackToMainMenu, PauseBtn and Resume.
		// The split gives one more piece than there are matches.
		string printed = Do("click Level_2 LevelClicked", "click ExitMenu Btn_No", "click LevelSelection BackToMainMenu");
		new Session();
		Stage(1);
		printed += Do("click GamePlayUI PauseBtn", "wait 0.9", "click PauseMenu(Clone) ResumeButtonPressed");
		Assert.Equal(5, printed.Split("(sound) Click").Length - 1);
	}

	[Fact]
	public void PlayingTheHighestOpenLevelOpensTheNextOthersOpenNothingAndMissionsShowTheirTen(){
		Do("show");
		Assert.Equal("level_box", Selection.levelBtns[1].normalSprite);
		Assert.Equal("level_box_locked", Selection.levelBtns[2].normalSprite);
		// Playing level 1 opens level 2. Playing level 1 again changes nothing, and playing level
		// 2 opens level 3, leaving TotalUnlockLevels at 4.
		foreach(int played in new[]{ 1, 1, 2 }){
			Do("click Level_" + played + " LevelClicked", "wait 2.1", "click GamePlayUI PauseBtn", "wait 0.9",
			   "click PauseMenu(Clone) HomeButtonPressed", "wait 0.2");
			Assert.Equal("Menu", Application.loadedLevelName);
		}
		Assert.Equal(4, PlayerPrefs.GetInt("TotalUnlockLevels"));
		Assert.Equal("level_box", Selection.levelBtns[3].normalSprite);
		Assert.Equal("level_box_locked", Selection.levelBtns[4].normalSprite);

		new Session();
		// A stored selected level of 7 shows level 7 open, even though the unlock count of 5 alone
		// would open only up to 4.
		Do("set TotalUnlockLevels 5", "set SelectedLevels 7", "wait 0.1");
		Assert.Equal("level_box", Selection.levelBtns[7].normalSprite);
		Assert.Equal("level_box_locked", Selection.levelBtns[8].normalSprite);

		new Session();
		Do("set SelectedMission 3", "set TotalUnlockLevels 30", "wait 0.1");
		Assert.Null(Find("Level_20"));
		Assert.Equal(10, Enumerable.Range(21, 10).Count(i => Find("Level_" + i) != null));
	}
}
