// Jobs 1 to 4: the main menu, the weapon and level choice and the briefing.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MainMenuFirstRunStoresDefaultsShowsAdsAndHandlesItsButtons()
	{
		// A first run writes MaxLevel 1 and RatedUs 0, then logs the banner, the start ad,
		// analytics start and a message event, in that order.
		Begin();
		Assert.Equal(1, PlayerPrefs.GetInt("MaxLevel"));
		Assert.True(PlayerPrefs.HasKey("RatedUs"));
		Assert.Equal(0, PlayerPrefs.GetInt("RatedUs"));
		Assert.Contains("Banner shown\nAd shown: start interstitial\nAnalytics started\nAnalytics event: Message", printed.ToString());

		Do("press MoreApps", "press FeedBack");
		Assert.Contains("URL opened: market://search", printed.ToString());
		Assert.Contains("URL opened: https://play.google.com/store/apps/details", printed.ToString());

		Assert.False(Shown("ExitBG"));
		// Escape opens the exit dialog and logs an exit interstitial as the last output.
		Do("escape");
		Assert.True(Shown("ExitBG"));
		Assert.EndsWith("Ad shown: exit interstitial\n", printed.ToString());
		Do("press No");
		Assert.False(Shown("ExitBG"));
		// Yes pressed after No has closed the dialog does not quit. Only Yes on an open dialog
		// sets Engine.quit.
		Do("press Yes");
		Assert.False(Engine.quit);
		Do("escape", "press Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MainMenuLaterRunReadsStoredValuesAndPlayOpensWeaponChoice()
	{
		// A stored MaxLevel of 4 becomes both the highest unlocked level and the current level.
		Begin(maxLevel: 4, rated: true);
		Assert.Equal(4, Constants.HighestLevelTobeUnlocked);
		Assert.Equal(4, Constants.currentLevel);
		Assert.True(Constants.ratedUS);

		Do("press Play");
		Assert.Equal("Weapon_Selection", Application.loadedLevelName);
	}

	[Fact]
	public void WeaponChoiceTicksOnePickAndShowsItAgainOnReturn()
	{
		Begin();
		Do("press Play");
		// Select stays hidden until a weapon is picked, and ChangeWeapon 2 stores weapon 3, the
		// button index plus one.
		Assert.False(Shown("Select"));
		Do("press ChangeWeapon 2");
		Assert.Equal(3, Constants.currentWeapon);
		Assert.True(Shown("Select"));
		Do("press ChangeWeapon 4");
		Assert.Equal(5, Constants.currentWeapon);
		// Only the tick of the last pick is shown.
		Assert.Equal(new[] { false, false, false, false, true }, new[] { "Tick1", "Tick2", "Tick3", "Tick4", "Tick5" }.Select(Shown));

		Do("press Select");
		Assert.Equal("Level_Selection", Application.loadedLevelName);
		// Coming back from level choice shows the earlier pick, with Select, again.
		Do("press Back");
		Assert.True(Shown("Tick5"));
		Assert.False(Shown("Tick1"));
		Assert.True(Shown("Select"));
		Do("press Back");
		Assert.Equal("Main_Menu", Application.loadedLevelName);
		// Escape on the weapon choice returns to the main menu.
		Do("press Play", "escape");
		Assert.Equal("Main_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelChoiceKeepsLocksAboveTheHighestAndPicksOnlyUnlockedLevels()
	{
		Begin(maxLevel: 3);
		Do("press Play", "press ChangeWeapon 0", "press Select");
		// With a highest of 3, locks show from level 4 up, including Lock10. Level 3 is ticked
		// with its image, and Select stays hidden until a level is picked.
		Assert.False(Shown("Lock3"));
		Assert.True(Shown("Lock4"));
		Assert.True(Shown("Lock10"));
		Assert.True(Shown("Tick3"));
		Assert.Equal("Level3", Find("LevelImage").GetComponent<Image>().sprite.name);
		Assert.False(Shown("Select"));

		Do("press SelectLevel 2");
		Assert.Equal(2, Constants.currentLevel);
		Assert.True(Shown("Tick2"));
		Assert.False(Shown("Tick3"));
		Assert.Equal("Level2", Find("LevelImage").GetComponent<Image>().sprite.name);
		Assert.True(Shown("Select"));

		// Picking a locked level shows LockBG and leaves the current level at 2.
		Do("press SelectLevel 4");
		Assert.True(Shown("LockBG"));
		Assert.Equal(2, Constants.currentLevel);
		Do("press ok");
		Assert.False(Shown("LockBG"));

		Do("press Select");
		Assert.Equal("Objective", Application.loadedLevelName);
		// Each escape steps back one scene, and Back from level choice returns to the weapon
		// choice.
		Do("escape");
		Assert.Equal("Level_Selection", Application.loadedLevelName);
		Do("escape");
		Assert.Equal("Weapon_Selection", Application.loadedLevelName);
		Do("press Select", "press Back");
		Assert.Equal("Weapon_Selection", Application.loadedLevelName);
	}

	[Fact]
	public void BriefingTypesTheLevelTextAndOkLoadsTheLevel()
	{
		Begin(maxLevel: 2);
		Do("press Play", "press ChangeWeapon 0", "press Select", "press SelectLevel 2", "press Select");
		Assert.Contains("Ad shown: selection interstitial", printed.ToString());
		Text briefing = Find("ObjectiveText").GetComponent<Text>();
		// The briefing types itself out: "Y" at once and eleven characters after one second.
		Assert.Equal("Y", briefing.text);
		Do("wait 1");
		Assert.Equal("YOU ARE STU", briefing.text);

		// Pressing ok loads the chosen level's scene, Scene2 for level 2.
		Do("press ok");
		Assert.Equal("Scene2", Application.loadedLevelName);
	}
}
