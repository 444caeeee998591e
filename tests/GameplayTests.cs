/*
 * Plays levels through the Play helpers and checks gameplay from the printed hierarchy, objects
 * found in the scene, saved PlayerPrefs and engine statics such as Time.timeScale. play(level,
 * ...) picks mode 1 before the level, so tests needing another mode click through the menu with
 * start. Waits advance game time and kills are headshot messages, so each assertion is tied to a
 * moment after a spawn.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : Play
{
	/// <summary>
	/// World positions of every live CharacterDamage in FindObjectsOfType order; the spawn test
	/// compares their x values as a sequence.
	/// </summary>
	static Vector3[] zombies()
	{
		return UnityEngine.Object.FindObjectsOfType<CharacterDamage>().Select(z => z.transform.position).ToArray();
	}

	[Fact]
	public void LevelStartWritesMissionPlacesPlayerAndShowsTimerInSurvivalOnly()
	{
		string waves = play(1, "show");
		Assert.Contains("missionContent text=Get 3 Zombie Kills", waves);
		Assert.Contains("healthFilledImage image=RGBA(1.000, 1.000, 1.000, 1.000) fill=1.00", waves);
		Assert.DoesNotContain("timerBG", waves);
		FPSPlayer player = GameObject.Find("FPS Player").GetComponent<FPSPlayer>();
		SmoothMouseLook look = GameObject.Find("camera").GetComponent<SmoothMouseLook>();
		Assert.Equal(new[] { 200f, 200f, -60f, 60f }, new[] { player.hitPoints, player.maximumHitPoints, look.minimumX, look.maximumX });
		// One second into level 3 the timer reads 19, while level 1 above has no timerBG at all.
		Assert.Contains("timerBG/Text text=19", play(3, "wait 1", "show"));
	}

	[Fact]
	public void WavesSpawnAtCyclingPointsThenReportCompletion()
	{
		// At 5 s the first zombie stands at (0,0,10); by 10.5 s four have come at x 0, 5, 0, 5, so
		// level 1 cycles two spawn points, and level 4 by 8.5 s cycles three (0, 5, -5, then 0
		// again).
		play(1, "wait 5");
		Assert.Equal(new Vector3(0, 0, 10), Assert.Single(zombies()));
		Assert.Contains("text=Waves Completed", run("wait 5.5", "show"));
		Assert.Equal(new float[] { 0, 5, 0, 5 }, zombies().Select(p => p.x));
		play(4, "wait 8.5");
		Assert.Equal(new float[] { 0, 5, -5, 0 }, zombies().Select(p => p.x));
	}

	[Fact]
	public void BossSpawnsOnceWithItsHealth()
	{
		// Four seconds into level 2 the only CharacterDamage is the boss.
		play(2, "wait 4");
		CharacterDamage boss = Assert.Single(UnityEngine.Object.FindObjectsOfType<CharacterDamage>());
		Assert.Equal(500, boss.hitPoints);
		Assert.True(boss.GetComponent<AI>().huntPlayer);
	}

	[Fact]
	public void HeadshotKillsOnceCountsAndCompletesTheMission()
	{
		// The hits on Head and Bulled_Hit together remove only one zombie, leaving the one at x 5,
		// and each counter reads 1.
		string hit = play(1, "wait 6.1", "send Head headShotDetected", "send Bulled_Hit headShotDetected", "wait 0.02", "show");
		foreach (string shown in new[] { "text=Headshot+", "scoreTextGameObject(Clone) text=10+", "killedZombiesText text=1", "HeadshotText text=1", "baldZombieCountText text=1" })
		{
			Assert.Contains(shown, hit);
		}
		Assert.Equal(new float[] { 5 }, zombies().Select(p => p.x));
		Assert.False(shown("missionTick"));
		// The mission wants 3 kills: the hit above, kills(1), and a third headshot 2 s later
		// complete it.
		Assert.Contains("text=Mission Complete", run(kills(1).Concat(new[] { "wait 2", "send Head headShotDetected", "wait 0.02", "show" }).ToArray()));
		Assert.True(shown("missionTick"));
	}

	[Theory]
	[InlineData(0, "balledKills", true)]
	[InlineData(1, "machanicKills", true)]
	[InlineData(2, "policeKills", true)]
	[InlineData(3, "patientKills", true)]
	[InlineData(-1, "headshotKills", true)]
	[InlineData(3, "balledKills", false)]
	[InlineData(-1, "policeKills", false)]
	public void MissionIsMetByItsOwnKindOfKill(int zombieType, string target, bool met)
	{
		// With simpleKills zeroed and only the named target set to 1 by reflection, one kill shows
		// the tick just when the type matches: 0 balled, 1 machanic, 2 police, 3 patient; type -1
		// meets headshotKills but not policeKills.
		play(1, "wait 5.1");
		level().simpleKills = 0;
		typeof(LevelController).GetField(target).SetValue(level(), 1);
		UnityEngine.Object.FindObjectsOfType<CharacterDamage>()[0].zombieType = zombieType;
		run(kills(1));
		Assert.Equal(met, shown("missionTick"));
	}

	[Fact]
	public void WavesLoseWhenAllZombiesAndBossesDieWithoutTheMission()
	{
		// policeKills 3 leaves the mission unmet, so the third kill, not the second, brings the
		// lose panel and stops time.
		play(2, "wait 7");
		level().policeKills = 3;
		run(kills(2));
		Assert.False(shown("losePanel"));
		run(kills(1));
		Assert.True(shown("losePanel"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void WinUnlocksNextLevelPaysCashAndCountsUpThePanel()
	{
		// The win panel waits 2 s for the finished ad, then counts up: 3 headshots earn 30, plus a
		// 100 bonus gives 130, and the saved cash goes from 20 to 150.
		Environment.SetEnvironmentVariable("ADS_RESULT", "Finished");
		PlayerPrefs.SetInt(PP.totalCashPreference, 20);
		play(1, new[] { "wait 8.1" }.Concat(kills(3)).Append("send GC ShowLoseWinPanel").ToArray());
		Assert.False(shown("winPanel"));
		Assert.Contains("ad video Finished", run("wait 2"));
		Assert.True(shown("winPanel"));
		Assert.Contains("headShotsText text=3\nCF2-Panel/winPanel/cashEarnedText text=30\nCF2-Panel/winPanel/bonusText text=100\n"
			+ "CF2-Panel/winPanel/totalCashText text=130", run("wait 2", "show"));
		Assert.Equal(2, PlayerPrefs.GetInt(PP.unlockedLevelsPreference));
		Assert.Equal(150, PlayerPrefs.GetInt(PP.totalCashPreference));
		// Mode 4, level 3 is level 15 at four levels a mode, so winning it raises the unlocked
		// count to 16.
		PlayerPrefs.SetInt(PP.unlockedLevelsPreference, 15);
		start("wait 2", "click play", "click 4", "click modeplay", "click 3", "click levelplay");
		run(new[] { "wait 7.1" }.Concat(kills(2)).ToArray());
		Assert.Equal(16, PlayerPrefs.GetInt(PP.unlockedLevelsPreference));
	}

	[Fact]
	public void SurvivalLosesOnTimeOutRevivesByVideoAndWinsByMission()
	{
		// Time runs out between 19.9 s and 20.1 s; revive needs a finished video: none shows
		// novideoText, Skipped keeps the panel, Finished closes it, restarts time and sets hit
		// points from 10 to 100.
		play(3, "wait 19.9");
		Assert.False(shown("losePanel"));
		run("wait 0.2", "click revive");
		Assert.True(shown("losePanel") && shown("novideoText"));
		Assert.Equal(0, Time.timeScale);
		GameObject.Find("FPS Player").GetComponent<FPSPlayer>().hitPoints = 10;
		Environment.SetEnvironmentVariable("ADS_RESULT", "Skipped");
		run("click revive");
		Assert.True(shown("losePanel"));
		Environment.SetEnvironmentVariable("ADS_RESULT", "Finished");
		run("click revive");
		Assert.False(shown("losePanel"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(100, GameObject.Find("FPS Player").GetComponent<FPSPlayer>().hitPoints);
		play(3, new[] { "wait 7.1" }.Concat(kills(2)).ToArray());
		Assert.True(shown("missionTick"));
		Assert.False(shown("losePanel"));
	}

	[Fact]
	public void LevelButtonsPauseResumeRestartAndLeave()
	{
		// Restart reloads gameplay1, the scene of mode 1; cnext after winning level 1 opens level
		// 2, but after level 4 returns to mode selection.
		play(1, "click pause");
		Assert.True(shown("pausePanel"));
		Assert.Equal(0, Time.timeScale);
		run("click resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("scene gameplay1", run("click pause", "click restart"));
		Assert.Contains("scene mainmenu", run("click pause", "click mainmenu"));
		play(1, new[] { "wait 8.1" }.Concat(kills(3)).Concat(new[] { "wait 2", "click cnext" }).ToArray());
		Assert.Equal(2, mainmenucontroller.selectedLevel);
		Assert.Contains("missionContent text=Get  2 Zombie Headshots 1 Police Zombie Kills", run("show"));
		play(4, new[] { "wait 8.1" }.Concat(kills(4)).Concat(new[] { "wait 2", "click cnext" }).ToArray());
		Assert.True(shown("modeSelection") && !shown("mainmenuPanel"));
	}

	[Fact]
	public void CrosshairTurnsRedOnAZombieAndDrivesFire()
	{
		// The store visit equips gun 1; at 5.1 s the crosshair is red and autofire is on with the
		// fire button hidden until autofireoff.
		start("wait 2", "click store", "click 1", "click storeback", "click play", "click 1", "click modeplay", "click levelplay");
		string aimed = run("wait 5.1", "show");
		Assert.Contains("gunAimImage image=RGBA(1.000, 0.000, 0.000, 1.000)", aimed);
		Assert.Contains("grenadeText text=3", aimed);
		Assert.True(WeaponBehavior.autoFire);
		Assert.False(shown("fireButton"));
		run("click autofireoff");
		Assert.True(shown("fireButton") && shown("autofireon") && !shown("autofireoff"));
		Assert.Contains("gunAimImage image=off", play(1, "wait 0.1", "show"));
		Assert.False(shown("fireButton"));
	}

	[Fact]
	public void HealthBarsFollowHitPointsAndFaceThePlayerPopupsGo()
	{
		play(1, "wait 5.1");
		// 50 of 200 hit points gives a fill of 0.25.
		GameObject.Find("FPS Player").GetComponent<FPSPlayer>().hitPoints = 50;
		Assert.Contains("fill=0.25", run("wait 0.02", "show"));
		Transform bar = GameObject.Find("healthBar").transform;
		// The bar's forward and the unit vector to the player must agree within 0.001, so the bar
		// faces the player.
		Vector3 facing = bar.TransformDirection(Vector3.forward) - (GameObject.Find("FPS Player").transform.position - bar.position).normalized;
		Assert.True(Vector3.Dot(facing, facing) < 1e-6);
		// The popup is still up 0.92 s after the kill and gone by 1.02 s.
		Assert.Contains("Headshot+", run(kills(1).Concat(new[] { "wait 0.9", "show" }).ToArray()));
		Assert.DoesNotContain("Headshot+", run("wait 0.1", "show"));
	}
}
