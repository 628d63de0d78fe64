// Jobs 5 to 8: the player's kit, the goals and timer, the level's screens and looking around.
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void ChosenGunIsCarriedAndHealthFallsWithEachHitUntilTheLevelFails()
	{
		Begin();
		// Weapon button 3 makes Gun4 the carried gun, so gun numbers are the button index plus
		// one.
		PlayLevel(1, weaponButton: 3);
		Assert.True(Find("Gun4").GetComponent<WeaponBehavior>().haveWeapon);
		Assert.False(Find("Gun1").GetComponent<WeaponBehavior>().haveWeapon);
		Assert.Equal(300, Health);

		Do("shoot Enemy2 1", "wait 1");
		Assert.Equal(290, Health);
		// Left within Enemy2's range for a minute, the player's health falls to 0 and the level
		// fails.
		Do("wait 60");
		Assert.Equal(0, Health);
		Assert.True(Shown("LevelFailedBG"));
	}

	[Fact]
	public void KillsCompleteTheLevelAndShowTheTargetAndTheHintForFiveSeconds()
	{
		Begin(rated: true);
		PlayLevel(1);
		// The timer starts at "1:60" and reads "1:59" after one second.
		Assert.Equal("1:60", Timer);
		Do("wait 1");
		Assert.Equal("1:59", Timer);

		Do("shoot Enemy1 100");
		// One kill leaves Target hidden, and the second kill shows Target and TargetHint together.
		Assert.False(Shown("Target"));
		Do("shoot Enemy2 100");
		Assert.True(Shown("Target"));
		Assert.True(Shown("TargetHint"));
		Do("wait 2.1");
		Assert.True(Shown("LevelCompletedBG"));
		Assert.Contains("Ad shown: gameplay end interstitial\nBanner shown", printed.ToString());
		// At 5.1 s the hint is hidden again. The timer has stayed at "1:59" since the win, so it
		// stopped counting.
		Do("wait 3");
		Assert.False(Shown("TargetHint"));
		Assert.Equal("1:59", Timer);
	}

	[Fact]
	public void SecondGoalIsMetByWalkingIntoTheTarget()
	{
		Begin(maxLevel: 2);
		PlayLevel(2);
		// On level 2, killing both enemies is not enough; walking into the target at −20 0 −10
		// completes the level.
		Do("shoot Enemy1 100", "shoot Enemy2 100", "wait 3");
		Assert.False(Shown("LevelCompletedBG"));
		Do("goto -20 0 -10", "wait 2.1");
		Assert.True(Shown("LevelCompletedBG"));
	}

	[Fact]
	public void SecondGoalIsMetByDestroyedObjects()
	{
		Begin(maxLevel: 5);
		PlayLevel(5);
		// On level 5, one destroyed object meets the second goal, and one enemy down leaves the
		// game running.
		Do("set objectsDestroyed 1", "shoot Enemy1 100", "wait 1");
		Assert.False(Constants.GameOver);
		Do("shoot Enemy2 100", "wait 2.1");
		Assert.True(Shown("LevelCompletedBG"));
	}

	[Fact]
	public void RunningOutOfTimeFadesAndFailsTheLevel()
	{
		Begin();
		PlayLevel(1);
		// After 121 s the timer reads "0:0", but the failed screen only follows, with the fade,
		// about two seconds later.
		Do("wait 121");
		Assert.Equal("0:0", Timer);
		Assert.False(Shown("LevelFailedBG"));
		Do("wait 2.1");
		Assert.True(Find("iTween Camera Fade").GetComponent<iTween>().alpha > 0);
		Assert.True(Shown("LevelFailedBG"));
	}

	[Fact]
	public void WinningTheNewestLevelUnlocksTheNextAndTheRatePromptFreezesTime()
	{
		Begin();
		PlayLevel(1);
		// Winning the highest unlocked level raises the stored MaxLevel from 1 to 2.
		Do("shoot Enemy1 100", "shoot Enemy2 100", "wait 2.1");
		Assert.Equal(2, PlayerPrefs.GetInt("MaxLevel"));
		Assert.False(Shown("LetUSKnowBG"));
		// The rating prompt comes a second after the completed screen and freezes time with
		// timeScale 0.
		Do("wait 1");
		Assert.True(Shown("LetUSKnowBG"));
		Assert.Equal(0, Time.timeScale);

		// Escape during the prompt does not open the pause menu, and RemindMeLater closes the
		// prompt without marking the game rated.
		Do("escape");
		Assert.False(Shown("PauseMenu"));
		Do("press RemindMeLater");
		Assert.False(Shown("LetUSKnowBG"));
		Assert.False(Constants.ratedUS);
		Do("press Next");
		Assert.Equal("Objective", Application.loadedLevelName);
		Assert.Equal(2, Constants.currentLevel);
		// The second level is won within 3.2 s, and RateUS opens the store page and stores RatedUs
		// as 1.
		Do("press ok", "shoot Enemy1 100", "shoot Enemy2 100", "goto -20 0 -10", "wait 3.2", "press RateUS");
		Assert.Contains("URL opened: https://play.google.com", printed.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("RatedUs"));
		Do("press MainMenu", "press Select");
		Assert.False(Shown("Lock3"));
		Assert.True(Shown("Lock4"));
	}

	[Fact]
	public void ReplayingAnOlderLevelUnlocksNothing()
	{
		// Winning level 1 with a stored highest of 3 leaves both the stored and the in-memory
		// highest at 3.
		Begin(maxLevel: 3);
		PlayLevel(1);
		Do("shoot Enemy1 100", "shoot Enemy2 100", "wait 2.1");
		Assert.True(Shown("LevelCompletedBG"));
		Assert.Equal(3, PlayerPrefs.GetInt("MaxLevel"));
		Assert.Equal(3, Constants.HighestLevelTobeUnlocked);
	}

	[Fact]
	public void EscapePausesAndResumeAndRestartRunTimeAgain()
	{
		Begin();
		PlayLevel(1);
		Do("escape");
		Assert.True(Shown("PauseMenu"));
		// While paused, the timer holds at "1:60" for two seconds of waiting.
		Assert.EndsWith("Ad shown: pause interstitial\n", printed.ToString());
		Do("wait 2");
		Assert.Equal("1:60", Timer);
		// The slider sets touch sensitivity to 2.5, and Resume lets the timer count again.
		Do("slider 2.5", "press Resume", "wait 1");
		Assert.Equal(2.5f, Constants.touchSensitivity);
		Assert.False(Shown("PauseMenu"));
		Assert.Equal("1:59", Timer);

		// Restart reloads Scene1, and the timer counts down from the start again.
		Do("escape", "press Restart", "wait 1");
		Assert.Equal("Scene1", Application.loadedLevelName);
		Assert.Equal("1:59", Timer);
	}

	[Fact]
	public void DragTurnsTheViewEasedWithPitchClamped()
	{
		Begin();
		PlayLevel(1);
		// The drag eases in: the first frame gives a yaw between 0.1 and 9, and two seconds later
		// yaw settles at 10 and pitch at −5.
		Do("touch 1000 300 10 -5");
		float firstYaw = Facing("Main Camera").yaw;
		Assert.InRange(firstYaw, 0.1f, 9);
		Do("wait 2");
		Assert.Equal(10, Facing("Main Camera").yaw, 1);
		Assert.Equal(-5, Facing("Main Camera").pitch, 1);

		// A large upward drag clamps pitch at 60.
		Do("touch 1000 300 0 500", "wait 2");
		Assert.Equal(60, Facing("Main Camera").pitch, 1);
	}

	[Fact]
	public void LeftQuarterTurnsOnlyWhenZoomedAndThenATenthAsFastAndNothingTurnsWhilePaused()
	{
		Begin();
		PlayLevel(1);
		// At x 100, inside the left quarter of the 1280-wide screen, a drag turns nothing until
		// zoomed is set. After that, a drag of 10 turns the view by 1.
		Do("touch 100 300 10 0", "wait 1");
		Assert.Equal(0, Facing("Main Camera").yaw, 1);
		Do("set zoomed true", "touch 100 300 10 0", "wait 2");
		Assert.Equal(1, Facing("Main Camera").yaw, 1);

		// A drag made while paused leaves yaw at 1 after Resume.
		Do("escape", "touch 1000 300 10 0", "press Resume", "wait 2");
		Assert.Equal(1, Facing("Main Camera").yaw, 1);
	}
}
