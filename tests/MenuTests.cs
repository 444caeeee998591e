/*
 * Drives the splash, menu, mode and level pickers, settings and store by typed clicks, checking
 * printed text, active objects, PlayerPrefs and mainmenucontroller's static selections. Each test
 * starts from a cleared save through the Play constructor, and the ADS_RESULT variable decides how
 * an ad ends.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashOpensTheMenuAfterTwoSeconds()
	{
		// The menu scene loads at 2 s, not at 1.9 s.
		Assert.DoesNotContain("scene mainmenu", start("wait 1.9"));
		Assert.Contains("scene mainmenu", run("wait 0.1"));
	}

	[Fact]
	public void MenuStartShowsSavedCashFirstModeAndSettings()
	{
		// A music preference of 1 means muted; a first start saves one unlocked level.
		PlayerPrefs.SetInt(PP.totalCashPreference, 250);
		PlayerPrefs.SetInt(PP.musicPreference, 1);
		Assert.Contains("cashText text=250", start("wait 2", "show"));
		Assert.Equal(1, PlayerPrefs.GetInt(PP.unlockedLevelsPreference));
		Assert.True(GameObject.Find("musicBg").GetComponent<AudioSource>().mute);
		run("click settings");
		Assert.True(shown("musicoff") && !shown("musicon") && shown("soundon") && !shown("soundoff"));
	}

	[Theory]
	[InlineData(1, 1, 1)]
	[InlineData(5, 2, 1)]
	[InlineData(8, 2, 4)]
	[InlineData(16, 4, 4)]
	public void UnlockedLevelsShowModesAndOpenLevels(int unlocked, int modes, int open)
	{
		// Levels come four to a mode: the modes shown are unlocked/4 rounded up (5 gives 2), only
		// the highest has the arrow, and it opens unlocked - 4*(modes-1) levels (5 gives 1, 8
		// gives 4), the rest locked.
		PlayerPrefs.SetInt(PP.unlockedLevelsPreference, unlocked);
		string shownModes = start("wait 2", "click play", "show");
		for (int m = 1; m <= 4; m++)
		{
			Assert.Equal(m <= modes, shownModes.Contains("/mode" + m + "\n"));
			Assert.Equal(m == modes, shownModes.Contains("/mode" + m + "/arrow"));
		}
		string levels = run("click " + modes, "click modeplay", "show");
		for (int l = 1; l <= 4; l++)
		{
			Assert.Equal(l <= open, levels.Contains("levelSelection/" + l + "/Text"));
			Assert.Equal(l > open, levels.Contains("levelSelection/" + l + "/Lock"));
		}
	}

	[Fact]
	public void ModeButtonSetsModeAndLocksLevelsByProgress()
	{
		Assert.Contains("selectedtextText text=1", start("wait 2", "click play", "click 1", "show"));
		Assert.Equal(1, mainmenucontroller.selectedMode);
		// With one level unlocked, level 2 has no button to click, so the command prints no button
		// 2.
		Assert.Contains("no button 2", run("click modeplay", "click 2"));
	}

	[Fact]
	public void OpenLevelIsSelectedAndPlayLoadsItsModesScene()
	{
		PlayerPrefs.SetInt(PP.unlockedLevelsPreference, 6);
		// With 6 unlocked, level 2 of mode 1 is open; picking mode 2 resets the level to 1, and
		// the scene loaded is named by the mode.
		start("wait 2", "click play", "click 1", "click modeplay", "click 2");
		Assert.Equal(2, mainmenucontroller.selectedLevel);
		Assert.Contains("scene gameplay2", run("click levelsback", "click 2", "click modeplay", "click levelplay"));
		Assert.Equal(new[] { 2, 1 }, new[] { mainmenucontroller.selectedMode, mainmenucontroller.selectedLevel });
	}

	[Fact]
	public void NavigationButtonsOpenAndClosePanels()
	{
		start("wait 2", "click settings");
		Assert.True(shown("settingspanel"));
		run("click settingsclose", "click exit");
		Assert.True(!shown("settingspanel") && shown("exitPanel"));
		run("click exitno", "click play");
		Assert.True(!shown("exitPanel") && shown("modeSelection") && !shown("mainmenuPanel"));
		run("click modeplay", "click levelsback");
		Assert.True(shown("modeSelection") && !shown("levelSelection"));
		run("click modeback", "click store");
		Assert.True(shown("storePanel") && shown("storeback") && !shown("mainmenuPanel"));
		run("click storeback");
		Assert.True(!shown("storePanel") && shown("mainmenuPanel"));
		// Rate us and more games print the two store pages they open; exityes stops the program
		// loop.
		Assert.Equal("open https://play.google.com/store/apps/details?id=com.example.zombieshooter\n"
			+ "open https://play.google.com/store/apps/developer?id=Example+Games\n", run("click rateus", "click moregames"));
		run("click exit", "click exityes");
		Assert.False(Program.running);
	}

	[Fact]
	public void SoundAndMusicTogglesMuteAndAreSaved()
	{
		// Clicking musicon and soundon turns each off; the state is saved and comes back on the
		// next start, and sound off leaves the level's AudioListener at volume 0.
		start("wait 2", "click settings", "click musicon", "click soundon");
		Assert.True(shown("musicoff") && shown("soundoff") && !shown("musicon") && !shown("soundon"));
		Assert.Equal(1, PlayerPrefs.GetInt(PP.musicPreference));
		Assert.True(GameObject.Find("buttonClickSound").GetComponent<AudioSource>().mute);
		start("wait 2");
		Assert.True(GameObject.Find("musicBg").GetComponent<AudioSource>().mute);
		Assert.True(GameObject.Find("buttonClickSound").GetComponent<AudioSource>().mute);
		run("click settings", "click musicoff");
		Assert.False(GameObject.Find("musicBg").GetComponent<AudioSource>().mute);
		Assert.Equal(0, PlayerPrefs.GetInt(PP.musicPreference));
		run("click settingsclose", "click play", "click 1", "click modeplay", "click levelplay");
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void StoreEquipsOwnedGunsAndSellsOthersForCash()
	{
		// Gun 1 is owned and equipped from the start; gun 3 costs 300, is refused at 0 cash,
		// bought with 800 to leave 500, and stays owned after a restart.
		start("wait 2", "click store", "click 1");
		Assert.True(shown("equppedButton") && !shown("buyButton"));
		Assert.Equal(1, mainmenucontroller.finalSelectedGun);
		Assert.Contains("gunsPriceText text=300", run("click 3", "show"));
		run("click buyButton");
		Assert.True(shown("notenoughcash") && shown("lockGameObject"));
		PlayerPrefs.SetInt(PP.totalCashPreference, 800);
		Assert.Contains("cashText text=500", run("click buyButton", "show"));
		Assert.True(shown("equppedButton") && !shown("buyButton") && !shown("lockGameObject"));
		Assert.Equal(3, mainmenucontroller.finalSelectedGun);
		start("wait 2", "click store", "click 3");
		Assert.True(shown("equppedButton"));
	}

	[Fact]
	public void FreeCashPaysForAFinishedVideoOnly()
	{
		// With no ad result the notice shows and is gone within 0.8 s; Skipped pays nothing and
		// Finished pays 100.
		start("wait 2", "click freecash");
		Assert.True(shown("novideoavailable"));
		run("wait 0.8");
		Assert.False(shown("novideoavailable"));
		Environment.SetEnvironmentVariable("ADS_RESULT", "Skipped");
		Assert.Contains("cashText text=0", run("click freecash", "show"));
		Environment.SetEnvironmentVariable("ADS_RESULT", "Finished");
		string paid = run("click freecash", "show");
		Assert.Contains("ad rewardedVideo Finished", paid);
		Assert.Contains("cashText text=100", paid);
	}
}
