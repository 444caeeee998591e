// The gameplay scenes gameplay1..gameplay4 (one builder): the controller with its four level
// templates, the player and camera, the canvas with its texts, buttons and panels, and the zombie,
// boss and popup templates, kept under an inactive object as the engine keeps prefabs.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// A text starting at "0" with an Animator beside it, used for the killed and headshot
	/// counters; the per-type counts below are plain texts.
	/// </summary>
	static Text counter(string name, GameObject parent)
	{
		Text t = text(name, parent, "0");
		t.gameObject.AddComponent<Animator>();
		return t;
	}

	/// <summary>
	/// Type is the index CharacterDamage uses to pick a kill counter, 0 bald to 3 patient; the boss
	/// gets -1, so no type counter rises for it.
	/// </summary>
	static GameObject zombie(string name, int type, GameObject templates)
	{
		GameObject z = make(name, templates);
		z.tag = "Flesh";
		z.layer = 13;
		z.AddComponent<Collider>();
		z.AddComponent<CharacterDamage>().zombieType = type;
		z.AddComponent<AI>();
		// When a template is copied, Engine.copy finds this zombie in its map and repoints root to
		// the copy.
		make("head", z).AddComponent<headshotScript>().root = z;
		GameObject bar = make("healthBar", z);
		bar.transform.position = new Vector3(0, 2, 0);
		bar.AddComponent<zombieHealthBarLookat>();
		return z;
	}

	static GameObject popup(string name, GameObject templates)
	{
		GameObject p = new GameObject(name, typeof(RectTransform), typeof(Text));
		p.transform.parent = templates.transform;
		p.AddComponent<destroyMe>().time = 1;
		return p;
	}

	// A level at the origin facing +z, with its three spawn points; each level's own settings follow.
	static LevelController level(int n, GameObject templates, GameObject[] zombies, GameObject boss, GameObject score, GameObject headshot)
	{
		// Under the inactive templates object no Start or Update runs on a level; its spawn points
		// sit 10 units along z at x = 0, 5 and -5.
		LevelController l = make("level" + n, templates).AddComponent<LevelController>();
		l.playerPosition = make("start", l.gameObject);
		l.wavesGameObject = make("waves", l.gameObject);
		make("p1", l.wavesGameObject).transform.position = new Vector3(0, 0, 10);
		make("p2", l.wavesGameObject).transform.position = new Vector3(5, 0, 10);
		make("p3", l.wavesGameObject).transform.position = new Vector3(-5, 0, 10);
		l.rotationCameraLimit = new[] { -60, 60 };
		l.zombieHealth = 100;
		l.zombies = zombies;
		l.bossZombie = boss;
		l.scoreTextGameObject = score;
		l.headShotTextGameObject = headshot;
		// For n = 1 the bonus is 100 and each zombie scores 10; for n = 4 they are 250 and 40.
		l.bonusOfThisLevel = 50 + 50 * n;
		l.scorePerZombieThisLevel = 10 * n;
		l.zombieInsDelayTime = 1;
		return l;
	}

	public static void gameplay()
	{
		// Engine.active skips everything below an inactive object, so template scripts never start
		// and Find or FindGameObjectWithTag never returns them.
		GameObject templates = make("templates", null, false);
		// CharacterDamage looks this controller up by the GC tag, and that lookup only sees active
		// objects.
		gamecontroller gc = make("GC", null).AddComponent<gamecontroller>();
		gc.gameObject.tag = "GC";
		make("ads", null).AddComponent<adsMgr>().gameObject.tag = "ads";
		GameObject player = gc.playerGameObject = make("FPS Player", null);
		player.tag = "Player";
		player.AddComponent<FPSPlayer>();
		player.AddComponent<PlayerWeapons>();
		GameObject camera = make("camera", player);
		camera.tag = "CC";
		camera.AddComponent<SmoothMouseLook>();
		Pointer pointer = camera.AddComponent<Pointer>();
		pointer.grenadeGameObject = make("grenadeGameObject", player);
		pointer.grenadeGameObject.AddComponent<WeaponBehavior>().ammo = 3;
		gc.victorySoundGameObject = sound("victorySoundGameObject");
		gc.bgMusic = sound("bgMusic");
		gc.buttonCLickSound = sound("buttonCLickSound");
		// countAudio holds the AudioSource itself, while the other sounds are kept as GameObjects.
		gc.countAudio = sound("countAudio").GetComponent<AudioSource>();

		GameObject canvas = make("CF2-Panel", null);
		GameObject health = make("healthFilledImage", canvas);
		health.tag = "PHB";
		health.AddComponent<Image>();
		GameObject timer = make("timerBG", canvas);
		timer.tag = "TT";
		text("Text", timer);
		gc.missionContent = text("missionContent", canvas);
		gc.missionTick = make("missionTick", canvas, false);
		gc.killedZombiesText = counter("killedZombiesText", canvas);
		gc.HeadshotText = counter("HeadshotText", canvas);
		gc.baldZombieCountText = text("baldZombieCountText", canvas, "0");
		gc.mechanicZombieCountText = text("mechanicZombieCountText", canvas, "0");
		gc.policeZombieCountText = text("policeZombieCountText", canvas, "0");
		gc.PatientZombieCountText = text("PatientZombieCountText", canvas, "0");
		pointer.gunAimImage = make("gunAimImage", canvas);
		pointer.gunAimImage.AddComponent<Image>();
		pointer.fireButton = make("fireButton", canvas);
		pointer.GunImage = make("GunImage", canvas);
		pointer.Grenade = make("Grenade", canvas);
		pointer.grenadeText = text("grenadeText", canvas);
		// Both auto-fire buttons run the same toggle and ignore which one was clicked; the on
		// button starts hidden and the off button shown.
		Action<Button> toggle = b => pointer.IsAutoFireFunction();
		pointer.autoFireButton = new[] { button("autofireon", canvas, toggle, false), button("autofireoff", canvas, toggle) };

		// Pause, next, resume, restart and main menu share this handler, which receives the
		// clicked Button.
		Action<Button> click = gc.gameplayButtonClick;
		button("pause", canvas, click);
		gc.winPanel = make("winPanel", canvas, false);
		gc.headShotsText = text("headShotsText", gc.winPanel);
		gc.cashEarnedText = text("cashEarnedText", gc.winPanel);
		gc.bonusText = text("bonusText", gc.winPanel);
		gc.totalCashText = text("totalCashText", gc.winPanel);
		button("cnext", gc.winPanel, click);
		gc.losePanel = make("losePanel", canvas, false);
		button("revive", gc.losePanel, b => gc.reviveMethod());
		gc.novideoText = message("novideoText", gc.losePanel);
		gc.pausePanel = make("pausePanel", canvas, false);
		button("resume", gc.pausePanel, click);
		// Three objects share each of the names restart and mainmenu; the panels start inactive,
		// and a click by name reaches the first active, interactable one, under whichever panel is
		// shown.
		foreach (GameObject panel in new[] { gc.winPanel, gc.losePanel, gc.pausePanel })
		{
			button("restart", panel, click);
			button("mainmenu", panel, click);
		}

		// Each template's place in this array matches its type number.
		GameObject[] zombies = { zombie("bald", 0, templates), zombie("mechanic", 1, templates), zombie("police", 2, templates), zombie("patient", 3, templates) };
		GameObject boss = zombie("boss", -1, templates);
		GameObject score = popup("scoreTextGameObject", templates);
		GameObject headshot = popup("headShotTextGameObject", templates);
		LevelController[] l = new LevelController[4];
		for (int i = 0; i < 4; i++)
		{
			l[i] = level(i + 1, templates, zombies, boss, score, headshot);
		}
		l[0].wavesOfZombies = l[0].useBaldZombie = true;
		l[0].noOfWaves = l[0].noOfZombiesPerwave = 2;
		l[0].simpleKills = 3;
		l[0].playerHealthThisLevel = 200;
		l[1].wavesOfZombies = l[1].usePoliceZombie = l[1].useBossZombie = true;
		// Chained assignment: for level 2 the boss count, the waves and the police kills are all
		// 1.
		l[1].noOfBossZombiesToSpawn = l[1].noOfWaves = l[1].policeKills = 1;
		l[1].bossZombieHealth = 500;
		l[1].noOfZombiesPerwave = l[1].headshotKills = 2;
		l[1].playerHealthThisLevel = 150;
		l[2].timeSurvivalMission = l[2].usePatientZombie = true;
		l[2].timeToSurvive = 20;
		l[2].zombieInsDelayTimerMission = 2;
		l[2].patientKills = 2;
		l[2].playerHealthThisLevel = 100;
		// Level 4 uses all four types in one wave of 4 zombies, with simpleKills also 4.
		l[3].wavesOfZombies = l[3].useBaldZombie = l[3].useMechanicZombie = l[3].usePoliceZombie = l[3].usePatientZombie = true;
		l[3].noOfWaves = 1;
		l[3].noOfZombiesPerwave = l[3].simpleKills = 4;
		l[3].playerHealthThisLevel = 100;
		// The controller gets the level GameObjects in level order, not their LevelController
		// components.
		gc.levels = Array.ConvertAll(l, c => c.gameObject);
	}
}
