/*
 * These tests play stages through the session's typed commands and check what the player sees and
 * what the manager counts. Each test starts from Play's fresh Session with health reset, usually
 * reaches a stage through Stage, and then mixes aiming, clicks, key presses and timed waits.
 * Timing is checked by waiting just short of an expected moment and then just past it. Counts use
 * Count, which skips inactive objects, and UnderRoot, which lists the names of the UI root's
 * children in order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests : Play {

	[Fact]
	public void StageStartKeepsOnlyItsRootPlacesThePlayerAndSpawnsTheFirstWave(){
		// Stage(4) sets SelectedMission to (4-1)/10+1 = 1 and TotalUnlockLevels to 5, which is
		// enough to open level 4.
		Stage(4);
		// Of all stage roots, only Stage_4 may still be active.
		Assert.Equal(new[]{ "Stage_4" }, Engine.Objects.Where(g => g.name.StartsWith("Stage_") && g.activeSelf).Select(g => g.name));
		Transform player = Find("Player").transform;
		Assert.Equal(400, player.position.x, 2);
		Assert.True(Quaternion.Angle(player.rotation, Quaternion.Euler(0, -77.9f, 0)) < 0.1f);
		Assert.Equal(3, Count("Enemy(Clone)"));
		Assert.Equal(1, Count("Tank(Clone)"));
		Assert.Equal(1, Count("Helicopter(Clone)"));
	}

	[Fact]
	public void TheHudStartsWithoutATaggedNGUICamera(){
		// GamePlay is reached by hand here, polling one 0.03 s frame at a time, so the camera can
		// be untagged before the HUD's first frames run.
		Do("set TotalUnlockLevels 2", "click Level_1 LevelClicked");
		while(Application.loadedLevelName != "GamePlay"){ Do("wait 0.03"); }
		Find("NGUICamera").tag = "Untagged";
		// Even with the camera untagged, an F press at a head still has to count a kill.
		Do("wait 0.1", "aim Head", "key F");
		Assert.Equal(1, Manager.enemyDied);
	}

	[Fact]
	public void HudCountsKillsAgainstTheStageTotalsAndShowsHealth(){
		Stage(4);
		Manager.NPCKilled(1);
		Manager.DamageToPlayer();
		Do("wait 0.1");
		// Each label shows kills over the stage total: stage 4 expects 9 soldiers, 1 tank and 2
		// helicopters.
		Assert.Equal("Footsoliders\n1 / 9", Find("FootsoldiersKilled").GetComponent<UILabel>().text);
		Assert.Equal("Tanks\n0 / 1", Find("TanksKilled").GetComponent<UILabel>().text);
		Assert.Equal("Helicopter\n0 / 2", Find("HelicoptersKilled").GetComponent<UILabel>().text);
		// A single hit takes health from 100 to 98, so the slider reads 98/100 = 0.98.
		Assert.Equal(0.98f, Find("HealthBar").GetComponent<UISlider>().value, 3);
	}

	[Fact]
	public void FireButtonAndFKeyHitWhatIsUnderTheCrosshair(){
		Stage(1);
		Do("aim Head", "click GamePlayUI FireBtn");
		Assert.Equal(1, Manager.enemyDied);
		// A head-shot body is gone about one second after the kill, so after 1.2 s the next aim
		// should find a living soldier.
		Do("wait 1.2", "aim Body", "key F");
		Assert.Equal(2, Manager.enemyDied);
		// Gun1 is in use without any gun being picked, and it counts the button shot and the F
		// shot alike.
		Assert.Equal(2, Find("Gun1").GetComponent<Gun>().shots);
	}

	[Fact]
	public void SoldiersRunToFifteenUnitsAndShootEveryFourToSixSeconds(){
		Stage(1);
		GameObject enemy = Find("Enemy(Clone)");
		Animation animation = enemy.GetComponent<Animation>();
		var shots = new List<float>();
		// 720 frames of 0.03 s make 21.6 s of play. A shot is recorded when the animation switches
		// into Fire_standing, not on every frame it stays there.
		for(int frame = 0; frame < 24 * 30; frame++){
			string before = animation.playing;
			Do("wait 0.03");
			if(animation.playing == "Fire_standing" && before != "Fire_standing"){ shots.Add(Time.time); }
		}
		// The soldier is expected to halt just inside 15 units of the player.
		Assert.InRange(Vector3.Distance(enemy.transform.position, Find("Player").transform.position), 14.8f, 15);
		Assert.True(enemy.transform.Children().Single(t => t.gameObject.name == "MuzzleFlash").gameObject.activeSelf);
		Assert.InRange(shots.Count, 3, 4);
		// Zipping the list with itself shifted by one pairs each shot with the one before it, so
		// First - Second is the gap between them.
		Assert.All(shots.Skip(1).Zip(shots), pair => Assert.InRange(pair.First - pair.Second, 4.05f, 6.15f));
		// RuleTests shows at most one 2-point loss per four seconds. Over 21.6 s that allows only
		// a few hits, so health stays between 88 and 96.
		Assert.InRange(GamePlayManager.playerHealth, 88, 96);
	}

	[Fact]
	public void AShotSoldierDiesIsCountedOnceAndGoes(){
		Stage(1);
		// The second click lands on a soldier who is already dead, and it must not add a second
		// kill.
		string printed = Do("aim Head", "click GamePlayUI FireBtn", "click GamePlayUI FireBtn", "wait 0.1");
		GameObject dead = Engine.Objects.First(g => g.name == "Enemy(Clone)");
		Assert.Equal("Daying_on_back", dead.GetComponent<Animation>().playing);
		Assert.Contains("HeadShot(Clone)", UnderRoot());
		Assert.Equal(1, Manager.enemyDied);
		// The body must stay where it fell for half a second, and by one second both the body and
		// the HeadShot effect must be gone.
		Vector3 fell = dead.transform.position;
		Do("wait 0.5");
		Assert.Equal(fell, dead.transform.position);
		Do("wait 0.5");
		// A destroyed object converts to false.
		Assert.False(dead);
		Assert.DoesNotContain("HeadShot(Clone)", UnderRoot());

		Do("aim Body", "click GamePlayUI FireBtn");
		dead = Find("Body").transform.parent.gameObject;
		// A body shot plays the other death animation, and that body stays longer, past 3.1 s but
		// not past 3.2 s.
		Assert.Equal("Daying_on_belt", dead.GetComponent<Animation>().playing);
		Do("wait 3.1");
		Assert.True(dead);
		Do("wait 0.1");
		Assert.False(dead);
		Assert.Equal(2, Manager.enemyDied);

		// Shot dead just before its next shot comes due, the last soldier fires no more.
		Animation last = Find("Enemy(Clone)").GetComponent<Animation>();
		while(last.playing != "Fire_standing"){ Do("wait 0.03"); }
		// The soldier is killed 3.9 s after it began firing, before its next shot can come due.
		// The next 90 frames (2.7 s) then check that the death animation is never replaced by
		// Fire_standing.
		Do("wait 3.9", "aim Body", "click GamePlayUI FireBtn");
		for(int frame = 0; frame < 90; frame++){
			Assert.Equal("Daying_on_belt", last.playing);
			Do("wait 0.03");
		}
	}

	[Fact]
	public void HelicopterFallsAfterAHundredHitsOfGunOneWithAFlame(){
		Stage(2);
		GameObject helicopter = Find("Helicopter(Clone)");
		// Holding F for 3.3 s is not enough to bring the helicopter down; the two further presses
		// are.
		Do("aim Helicopter(Clone)", "key F 3.3");
		Assert.True(helicopter);
		Do("key F", "key F");
		Assert.Equal(1, Manager.heliDied);
		Assert.Equal(1, Count("Flame(Clone)"));
		Do("wait 0.3");
		// The helicopter is removed within 0.3 s of being counted.
		Assert.False(helicopter);
	}

	[Fact]
	public void RocketHitOnATankCountsATankKill(){
		Stage(3);
		GameObject tank = Find("Tank(Clone)");
		// Gun_4 is selected first, and a single shot from it kills the tank.
		Do("click GamePlayUI Gun_4", "aim Tank(Clone)", "click GamePlayUI FireBtn");
		Assert.Equal(1, Manager.tanksDied);
		Do("wait 0.3");
		Assert.False(tank);
	}

	[Fact]
	public void ClearedWavesBringTheNextAndTheLastKillEndsTheStage(){
		Stage(1);
		for(int kill = 1; kill <= 6; kill++){
			Do("aim Head", "click GamePlayUI FireBtn", "wait 1.1");
			// Stage 1 spawns soldiers in waves of three. The expected counts are 2, 1, 3, 2, 1 and
			// 0: the third kill clears the first wave and brings the second (6-3 = 3).
			Assert.Equal(kill < 3 ? 3 - kill : 6 - kill, Count("Enemy(Clone)"));
		}
		// After the last kill the stage-end panel is shown and the gun view is removed.
		Assert.Contains("MoveToNextStage(Clone)", UnderRoot());
		Assert.Null(Find("GunView"));
	}

	[Fact]
	public void SoldiersWearThePlayerDownToOneGameOver(){
		Stage(1);
		// Health is polled every 0.5 s, and no GameOver panel may appear while health is still
		// zero or above.
		while(GamePlayManager.playerHealth >= 0){
			Assert.Equal(0, Count("GameOver(Clone)"));
			Do("wait 0.5");
		}
		Do("wait 0.1");
		Assert.Equal(1, Count("GameOver(Clone)"));
		Assert.Null(Find("GunView"));
		// Ten more seconds must not add a second GameOver panel.
		Do("wait 10");
		Assert.Equal(1, Count("GameOver(Clone)"));
	}

	[Fact]
	public void WeaponsSwitchSpritesAndGunsAndOnlyGunOneZooms(){
		Stage(1);
		Do("click GamePlayUI Gun_2");
		// Only the selected Gun_2 button changes its sprite; the other three keep their own.
		Assert.Equal(new[]{ "ak47", "pistal-selector", "m-gun", "rocket" }, Enumerable.Range(1, 4).Select(i => Find("Gun_" + i).GetComponent<UISprite>().spriteName));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedGun"));
		// Exactly one child of GunView is active: the model of the chosen gun.
		Assert.Equal(new[]{ "Gun2" }, Find("GunView").transform.Children().Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.name));
		Do("click GamePlayUI ZoomBtn");
		// Zooming with gun 2 shows a notice instead of a Zoom object.
		Assert.Contains("ZoomNotAvailable(Clone)", UnderRoot());
		Assert.Null(Find("Zoom"));

		Do("click GamePlayUI Gun_1", "click GamePlayUI ZoomBtn");
		Assert.NotNull(Find("Zoom"));
		Assert.Equal(20, Camera.main.fieldOfView);
		// Switching guns while zoomed removes the zoom and returns the field of view from 20 to
		// 40.
		Do("click GamePlayUI Gun_3");
		Assert.Null(Find("Zoom"));
		Assert.Equal(40, Camera.main.fieldOfView);

		Transform barrel = Find("minigun_part1").transform;
		// While gun 3 fires, its barrel spins under a TweenRotation, and releasing the fire button
		// stops it.
		Do("click GamePlayUI FireBtn", "wait 0.1");
		Assert.True(barrel.GetComponent<TweenRotation>().enabled);
		Assert.NotEqual(Quaternion.identity, barrel.localRotation);
		Do("click GamePlayUI ShootBtnReleased");
		Assert.False(barrel.GetComponent<TweenRotation>().enabled);
	}

	[Fact]
	public void PauseMutesShowsThePauseMenuAndIgnoresFiringZoomGunsAndKills(){
		// Music is set to 0.6 first, so the pause can be seen to drop the camera's volume to 0.
		Do("set Music 0.6");
		Stage(1);
		Do("click GamePlayUI PauseBtn");
		Assert.Equal(0, Find("FPSCamera").GetComponent<AudioSource>().volume);
		Assert.True(GamePlayManager.isGamePaused);
		// The pause menu appears between 0.7 s and 0.8 s after the pause.
		Do("wait 0.7");
		Assert.DoesNotContain("PauseMenu(Clone)", UnderRoot());
		Do("wait 0.1");
		Assert.Contains("PauseMenu(Clone)", UnderRoot());

		// While paused, none of these inputs take effect: no kill, no shot on Gun1, no zoom, and
		// the selected gun stays 1. A direct NPCKilled call is ignored too.
		Do("aim Head", "click GamePlayUI FireBtn", "key F", "click GamePlayUI ZoomBtn", "click GamePlayUI Gun_2");
		Manager.NPCKilled(1);
		Assert.Equal(0, Manager.enemyDied);
		Assert.Equal(0, Find("Gun1").GetComponent<Gun>().shots);
		Assert.Null(Find("Zoom"));
		Assert.Equal(1, UI.selectedGun);
	}

	[Fact]
	public void ResumeRestoresTheMusicAndUnpauses(){
		Do("set Music 0.6");
		Stage(1);
		// After Resume, the volume goes back to the stored 0.6 and the pause menu is gone within
		// 0.8 s.
		Do("click GamePlayUI PauseBtn", "wait 0.9", "click PauseMenu(Clone) ResumeButtonPressed", "wait 0.8");
		Assert.Equal(0.6f, Find("FPSCamera").GetComponent<AudioSource>().volume);
		Assert.False(GamePlayManager.isGamePaused);
		Assert.DoesNotContain("PauseMenu(Clone)", UnderRoot());
		Do("aim Head", "click GamePlayUI FireBtn");
		Assert.Equal(1, Manager.enemyDied);
	}

	[Theory]
	[InlineData("ReplayButtonPressed", "GamePlay", "_GamePlay")]
	[InlineData("HomeButtonPressed", "Menu", "_MainMenu")]
	public void ReplayAndHomeAskForAnAdLogAndLoadWithFullHealth(string button, string level, string screen){
		// Both buttons must print an ad request and an analytics line naming the screen. Health
		// must be back to 100 at the click, before the new scene loads within 0.2 s.
		Stage(1);
		Manager.DamageToPlayer();
		Do("aim Head", "click GamePlayUI FireBtn", "click GamePlayUI PauseBtn", "wait 0.9");
		string printed = Do("click PauseMenu(Clone) " + button);
		Assert.Contains("interstitial asked for", printed);
		Assert.Contains("Analytics screen: ", printed);
		Assert.Contains(screen + " / ", printed);
		Assert.Contains("LoadingScreen(Clone)", UnderRoot());
		Assert.Equal(100, GamePlayManager.playerHealth);
		Do("wait 0.2");
		Assert.Equal(level, Application.loadedLevelName);
		// Replay loads a fresh GamePlay: the earlier kill is no longer counted and the first wave
		// of three is back.
		if(level == "GamePlay"){
			Assert.Equal(0, Manager.enemyDied);
			Assert.Equal(3, Count("Enemy(Clone)"));
		}
	}

	[Fact]
	public void HelicopterTurnsTowardThePlayersFacingAtThirtyDegreesASecond(){
		Stage(2);
		Transform helicopter = Find("Helicopter(Clone)").transform, player = Find("Player").transform;
		// The angle to the player's facing shrinks by 30 degrees in one second, compared to the
		// nearest degree. Three more seconds close it to within one degree.
		float before = Quaternion.Angle(helicopter.rotation, player.rotation);
		Do("wait 1");
		Assert.Equal(before - 30, Quaternion.Angle(helicopter.rotation, player.rotation), 0);
		Do("wait 3");
		Assert.Equal(0, Quaternion.Angle(helicopter.rotation, player.rotation), 1);
	}

	[Fact]
	public void ASelectedSpawnPointDrawsAHalfTransparentRedCube(){
		Stage(1);
		// Selecting the spawn point prints one cube at its position, red and half transparent.
		// Since Trim is the only clean-up, nothing else may be printed.
		string printed = Do("select enemies_0");
		Assert.Equal("Gizmos.DrawCube at (100.0, 0.0, 40.0) size (1.0, 1.0, 1.0) RGBA(1.000, 0.000, 0.000, 0.500)", printed.Trim());
	}
}
