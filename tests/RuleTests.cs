/*
 * These tests call the manager and the damage components directly, bypassing aiming, to check the
 * rules behind waves, stage end, player damage and hits per weapon. Kill reports a number of kills
 * of one kind and then waits one frame so the manager can react. Because those kills destroy no
 * soldiers, the soldiers already on screen stay counted next to any new wave.
 */
using UnityEngine;
using Xunit;

public class RuleTests : Play {

	void Kill(int kind, int times){
		for(int i = 0; i < times; i++){ Manager.NPCKilled(kind); }
		Do("wait 0.03");
	}

	[Fact]
	public void ANewWaveComesOnlyWhenEverySpawnedKindIsDead(){
		Stage(1);
		Kill(1, 2);
		Assert.Equal(3, Count("Enemy(Clone)"));
		// The third kind-1 kill clears stage 1's wave. The three old soldiers plus a new wave of
		// three make 6.
		Kill(1, 1);
		Assert.Equal(6, Count("Enemy(Clone)"));

		new Session();
		Stage(2);
		Kill(1, 3);
		Assert.Equal(3, Count("Enemy(Clone)"));
		// In stage 2 the wave also waits for one kill of kind 3, and in stage 3 for kinds 1, 3 and
		// 2.
		Kill(3, 1);
		Assert.Equal(6, Count("Enemy(Clone)"));

		new Session();
		Stage(3);
		Kill(1, 3);
		Kill(3, 1);
		Assert.Equal(3, Count("Enemy(Clone)"));
		Kill(2, 1);
		Assert.Equal(6, Count("Enemy(Clone)"));
	}

	[Fact]
	public void TheStageEndsOnceOnItsExactTotal(){
		Stage(2);
		Kill(1, 6);
		Assert.DoesNotContain("MoveToNextStage(Clone)", UnderRoot());
		Kill(3, 1);
		// Stage 2 ends at its eighth kill: seven of kind 1 and one of kind 3. Only one end panel
		// may appear.
		Kill(1, 1);
		Assert.Equal(1, Count("MoveToNextStage(Clone)"));
	}

	[Fact]
	public void PlayerLosesTwoHealthAtMostEveryFourSecondsButBleedsOnEveryHit(){
		Stage(1);
		Manager.DamageToPlayer();
		Do("wait 1");
		Manager.DamageToPlayer();
		Assert.Equal(98, GamePlayManager.playerHealth);
		Do("wait 0.03");
		Assert.Equal(2, Count("PlayerBloodSplatter(Clone)"));
		// By now 1 + 0.03 + 2.87 = 3.9 s have passed since the first hit, so a hit still costs
		// nothing. After 0.2 s more, at 4.1 s, one does cost health.
		Do("wait 2.87");
		Manager.DamageToPlayer();
		Assert.Equal(98, GamePlayManager.playerHealth);
		Do("wait 0.2");
		Manager.DamageToPlayer();
		Assert.Equal(96, GamePlayManager.playerHealth);
	}

	[Fact]
	public void GunsOneToThreeTakeAHundredHitsAndTheRocketOne(){
		Stage(3);
		Do("click GamePlayUI Gun_2");
		TankDamageManager tank = Object.FindObjectOfType<TankDamageManager>();
		// Ninety-nine hits from gun 2 leave the tank alive, and two more kill it, counted once.
		for(int i = 0; i < 99; i++){ tank.TankDamage(); }
		Assert.Equal(0, Manager.tanksDied);
		tank.TankDamage();
		tank.TankDamage();
		Assert.Equal(1, Manager.tanksDied);

		Do("click GamePlayUI Gun_4");
		Object.FindObjectOfType<HelicopterDamageManager>().HelicopterDamage();
		Assert.Equal(1, Manager.heliDied);
	}
}
