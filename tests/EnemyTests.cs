// Jobs 9 to 14: the enemies, the friendly, the vehicle and the escorted NPC.
using UnityEngine;
using Xunit;

/// <summary>
/// Each case starts from the fresh state that Play's constructor restores, opens a level with Begin
/// and PlayLevel, and then drives it with commands. The helpers below read components off objects
/// found by name.
/// </summary>
public class EnemyTests : Play
{
	static float HitPoints { get { return Find("Player").GetComponent<FPSPlayer>().hitPoints; } }
	static string Playing(string name) { return Find(name).GetComponent<Animation>().playing; }
	/// <summary>
	/// Patrol is judged by whether the hoMove mover is enabled, not by whether the enemy moves.
	/// </summary>
	static bool Patrolling(string name) { return Find(name).GetComponent<hoMove>().enabled; }

	[Fact]
	public void EnemyPatrolsSpotsChasesFiresAndWalksBackToItsPath()
	{
		Begin();
		PlayLevel(1);
		Do("wait 5");
		// Fifteen seconds in, the enemy's z is still within one unit of 50 and its yaw is 0.
		Assert.InRange(At("Enemy1").z, 49, 51);
		Do("wait 10");
		Assert.InRange(At("Enemy1").z, 49, 51);
		Assert.Equal(0, Facing("Enemy1").yaw, 1);

		// Twelve seconds standing at z 20 brings the player close enough that the enemy drops its
		// patrol.
		Do("goto 0 0 20", "wait 12");
		Assert.False(Patrolling("Enemy1"));
		// This loop steps until the first hit lands. The 1200 cap keeps it finite if no shot
		// lands, and the next assert then fails on 300.
		for(int frame = 0; HitPoints == 300 && frame < 1200; frame++)
			Do("wait 0");
		Assert.Equal(290, HitPoints);
		Assert.Equal("Shot_Rifle0", Playing("Enemy1"));
		Assert.InRange(Vector3.Distance(At("Enemy1"), At("Player")), 0, 15);
		Assert.NotNull(Find("MuzzleFlash(Clone)"));

		// It leaves on the frame of the shot, when the enemy had stopped to fire.
		Do("goto 0 0 -40", "wait 0.3");
		Assert.Null(Find("MuzzleFlash(Clone)"));
		Assert.Equal("Walk_Rifle", Playing("Enemy1"));
		// Fifteen seconds after the player leaves, the enemy is patrolling again with x back near
		// 5.
		Do("wait 15");
		Assert.True(Patrolling("Enemy1"));
		Assert.Equal(5, At("Enemy1").x, 1);
	}

	[Fact]
	public void GunfireWithinRangeTurnsTheEnemyToThePlayerOnce()
	{
		Begin();
		PlayLevel(1);
		// A 1-point shot only provokes Enemy2, so Enemy1 is still patrolling straight after it.
		Do("shoot Enemy2 1");
		Assert.True(Patrolling("Enemy1"));
		// Enemy2's return fire alerts Enemy1 once it walks within range.
		for(int frame = 0; Patrolling("Enemy1") && frame < 300; frame++)
			Do("wait 0");
		Assert.False(Patrolling("Enemy1"));
		Assert.InRange(Facing("Enemy1").yaw, -176, -172);

		// Six seconds later Enemy1 patrols again, and a second shot from the same spot does not
		// turn it a second time.
		Do("wait 6");
		Assert.True(Patrolling("Enemy1"));
		Do("wait 4", "shoot Enemy2 1", "wait 1");
		Assert.True(Patrolling("Enemy1"));
	}

	[Fact]
	public void SecondEnemyReturnsFireAtItsRateWhileInRangeOnly()
	{
		Begin();
		PlayLevel(1);
		// For the first two seconds no enemy fires unprovoked.
		Do("wait 2");
		Assert.Equal(300, HitPoints);
		// One second is taken off each hit at 1.2 s, and a second hit lands by 3.2 s.
		Do("shoot Enemy2 1", "wait 1.2");
		Assert.Equal(290, HitPoints);
		Do("wait 2");
		Assert.Equal(280, HitPoints);

		// Four seconds 30 units away and four seconds back bring no hit, so return fire stops out
		// of range. It takes a new shot to restart it.
		Do("goto 30 0 0", "wait 4", "goto 0 0 0", "wait 4");
		Assert.Equal(280, HitPoints);
		Do("shoot Enemy2 1", "wait 2");
		Assert.Equal(270, HitPoints);
	}

	[Fact]
	public void HitsLowerHitPointsAndDeathCountsOneKillPushesAndRemovesTheBody()
	{
		Begin();
		PlayLevel(1);
		NPCDamage enemy = Find("Enemy1").GetComponent<NPCDamage>();
		// The number after the name is damage: 100 − 30 = 70, then 70 − 100 stops at 0 and counts
		// one kill.
		Do("shoot Enemy1 30");
		Assert.Equal(70, enemy.hitPoints);
		Do("shoot Enemy1 100");
		Assert.Equal(0, enemy.hitPoints);
		Assert.Equal(1, Constants.killsInLevl);
		Assert.Equal("Death", Playing("Enemy1"));
		Assert.False(enemy.GetComponent<NavMeshTarget>().enabled);

		float fell = At("Enemy1").z;
		// A shot at the body adds no kill but pushes it 5 to 15 units along z within a second.
		Do("shoot Enemy1 100", "wait 1");
		Assert.Equal(1, Constants.killsInLevl);
		Assert.InRange(At("Enemy1").z, fell + 5, fell + 15);
		// The body is still there 14 s after death and is gone by 15.1 s.
		Do("wait 13");
		Assert.NotNull(Find("Enemy1"));
		Do("wait 1.1");
		Assert.Null(Find("Enemy1"));
	}

	[Fact]
	public void StopAllScriptsHaltsPatrolAndNavigation()
	{
		Begin();
		PlayLevel(1);
		Do("wait 5");
		// After a direct call, the enemy's position stays unchanged for two seconds and its agent
		// is disabled.
		Find("Enemy1").GetComponent<NPCDamage>().StopAllScripts();
		Vector3 stopped = At("Enemy1");
		Do("wait 2");
		Assert.Equal(stopped, At("Enemy1"));
		Assert.False(Find("Enemy1").GetComponent<NavMeshAgent>().enabled);
	}

	[Fact]
	public void ShootingTheFriendlyFadesRemovesItAndFailsTheLevel()
	{
		Begin();
		PlayLevel(1);
		// One second after the shot the fade has begun while the friendly still exists. By 2.1 s
		// it is gone and the failed screen is up.
		Do("shoot Friendly", "wait 1");
		Assert.True(Find("iTween Camera Fade").GetComponent<iTween>().alpha > 0);
		Assert.NotNull(Find("Friendly"));
		Do("wait 1.1");
		Assert.Null(Find("Friendly"));
		Assert.True(Shown("LevelFailedBG"));
	}

	[Fact]
	public void VehicleDrivesWithTurningWheelsAndReachingItsTargetFailsTheLevel()
	{
		// A stored highest level of 3 is needed before PlayLevel can pick level 3.
		Begin(maxLevel: 3);
		PlayLevel(3);
		Vector3 start = At("Vehicle");
		Vector3 wheel = Find("FrontWheels").transform.TransformDirection(Vector3.forward);
		Do("wait 1");
		// In one second the vehicle moves 3.5 units toward −z. A precision of 1 compares the
		// values to one decimal place.
		Assert.Equal(start.z - 3.5f, At("Vehicle").z, 1);
		Assert.NotEqual(wheel, Find("FrontWheels").transform.TransformDirection(Vector3.forward));
		Do("wait 56");
		Assert.True(Shown("LevelFailedBG"));
		// Debug.Log output is caught by the printed writer, like the game's other output.
		Assert.Contains("Debug.Log: Trigger Enter for NPC Target", printed.ToString());
	}

	[Fact]
	public void EscortMovesOnlyOnceThePathIsClearAndReachingItsTargetFailsTheLevel()
	{
		Begin();
		PlayLevel(1);
		Vector3 start = At("Escort");
		Do("wait 2");
		// The escort stays where it started until PathClearToMove is set, and then it reaches its
		// target within six seconds.
		Assert.Equal(start, At("Escort"));
		Do("set PathClearToMove true", "wait 6");
		Assert.True(Shown("LevelFailedBG"));
	}
}
