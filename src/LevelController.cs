/*
 * Runs one level: at Start it finds the game controller, canvas and health bar, builds the list of
 * enabled regular zombie prefabs, starts repeating spawners for bosses, waves or a timed survival
 * mission, and moves the player to the level's start point. Every spawner instantiates at
 * wavesPoints[insPointsCounter] and sets the zombie's hit points and hunting flag. Kills arrive
 * through killedZombiesCounting and headshots through killedZombiesheadShotCountingShowingText.
 * checkMission compares the kill counters with this level's targets and refreshes the
 * gamecontroller HUD texts. Wins and losses are handed to gamecontroller's ShowGameWinPanel and
 * ShowLoseWinPanel. Update runs the survival countdown and redraws the health bar each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LevelController : MonoBehaviour 
{

	//----------------------------setting of player is here
	public Image healthFilledImage;//to fill the image as player get hit or get health pack

	/// <summary>
	/// Health as a fraction of playerHealthThisLevel, recomputed every frame by calculatingHealth.
	/// </summary>
	public float remainingHealth;
	public GameObject gameController;
	//player game object Initialization
	public GameObject playerGameObject;
	public GameObject playerPosition;
	public float playerHealthThisLevel;
	public bool playerIsMoveAble;
	public GameObject cameraGameObject;
	/// <summary>
	/// Entry 0 becomes the camera's minimumX and entry 1 its maximumX in settingPlayerPosition.
	/// </summary>
	public int[] rotationCameraLimit;


	public GameObject wavesGameObject;//which type of mission
	/// <summary>
	/// Start treats this flag and wavesOfZombies separately, and the boss spawner depends on
	/// neither.
	/// </summary>
	public bool timeSurvivalMission;
	public float timeToSurvive;
	public float zombieInsDelayTimerMission;//if time survival mission true
	public bool wavesOfZombies;
	public float zombieInsDelayTime;//kill all zombies until waves end
	/// <summary>
	/// The wave spawner decrements this as each wave finishes, so during play it holds the number
	/// of waves left.
	/// </summary>
	public int noOfWaves;
	public int noOfZombiesPerwave;
	/// <summary>
	/// Start replaces the inspector value with GetComponentsInChildren of wavesGameObject, which
	/// puts that object's own Transform at index 0, so the spawners begin at index 1.
	/// </summary>
	public Transform[] wavesPoints;//all the ins points of zombie in scene
	private int totalZombiesToKill ;
	//----------------zombies generation settings
	public float zombieHealth;
	//SOME BOOLEAN VALIDATIONS
	public bool useBaldZombie;
	public bool useMechanicZombie;
	public bool usePoliceZombie;
	public bool usePatientZombie;
	public bool useBossZombie;

	//zombie gameobjects
	public GameObject[] zombies;
	public GameObject bossZombie;
	//selected zombies gameobject
	public GameObject[] selectedZombies;

	//Setting of boss zombie insialization in level
	public float bossZombieHealth;
	public int noOfBossZombiesToSpawn;
	private int bossZombiesLeftToSpawn;//to track how many boss zombies we have to deal with in same level
	public GameObject zombieToSpawn;
	public GameObject spawnedZombie;



	//killed zombies and headShotDetection Settings
	//headshot settings//killed zombies
	public int killedZombies;
	public int baldZombieCount;
	public int mechanicZombieCount;
	public int policeZombieCount;
	public int PatientZombieCount;
	private int killedzombieswavestextshowingcounter;
	private int generateRandomZombieNumber;

	public GameObject timerBG;
	public Text timerText;
	//score settings //killedzombie settings
	public GameObject canvasGameObject;
	public int bonusOfThisLevel;
	public int scorePerZombieThisLevel;
	public GameObject scoreTextGameObject;
	public GameObject headShotTextGameObject;

	//-----------------mission settings-----------------------
	public int simpleKills;
	public int headshotKills;
	public int balledKills;
	public int machanicKills;
	public int policeKills;
	public int patientKills;

	private GameObject spawnedBossZombie;
	private int now = 1;
	/// <summary>
	/// Starts at 1 and counts up with each spawn in the current wave, so a wave of 5 is finished
	/// once it reaches 6.
	/// </summary>
	public int generatedZombieCounter = 1;
	/// <summary>
	/// Cycles through 1 to wavesPoints.Length - 1; with three child points (Length 4) the spawns go
	/// to 1, 2, 3, 1, and so on.
	/// </summary>
	public int insPointsCounter = 1;//to generate zombie at different points


	// Use this for initialization
	void Start () 
	{
		
		gameController = GameObject.FindGameObjectWithTag ("GC");
		canvasGameObject = GameObject.Find ("CF2-Panel");
		healthFilledImage = GameObject.FindGameObjectWithTag ("PHB").GetComponent<Image> ();
		// selectedZombies has to exist before any regular spawner fires.
		zombieAddingToScene ();

		if (useBossZombie) {
			bossZombiesLeftToSpawn = noOfBossZombiesToSpawn;
			// Bosses appear at whichever point insPointsCounter names at that moment and do not
			// advance it; wavesPoints is assigned later in this Start, before the first call at 1
			// second.
			InvokeRepeating ("generatingBossZombies", 1f, 2f);
		}
		if (wavesOfZombies) 
		{
			// Wave target counts every regular zombie plus bosses when they are used, e.g. 3 waves
			// of 5 with 2 bosses gives 17; reaching it without the mission met means a loss.
			totalZombiesToKill = noOfZombiesPerwave * noOfWaves + (useBossZombie ? noOfBossZombiesToSpawn : 0);
			// This has to come after totalZombiesToKill is computed, because the wave spawner
			// decrements noOfWaves.
			customStartingFunc();
		}
		timerBG = GameObject.FindGameObjectWithTag ("TT");
		if (timeSurvivalMission)
		{
			timerText = timerBG.transform.FindChild ("Text").gameObject.GetComponent<Text>();
			wavesPoints = wavesGameObject.transform.GetComponentsInChildren<Transform> ();
			// The first timed zombie comes after 5 seconds, then one every
			// zombieInsDelayTimerMission seconds until the component stops.
			InvokeRepeating ("generatingTimerMissionZombies", 5f, zombieInsDelayTimerMission);
		} 
		else 
		{
			// Outside survival missions the timer UI is hidden and timerText stays unassigned.
			timerBG.SetActive (false);

		}
		settingPlayerPosition ();
		// Static cash bonus that gamecontroller.countingTotalScore adds to the kill score when the
		// level is won.
		gamecontroller.bonusCash = bonusOfThisLevel;
	}
	private void settingPlayerPosition()
	{
		playerGameObject  = GameObject.Find ("FPS Player");
		cameraGameObject =  GameObject.FindGameObjectWithTag ("CC");
		playerGameObject.transform.position = playerPosition.transform.position;
		playerGameObject.transform.rotation = playerPosition.transform.rotation;
		// Setting both values to the level's health starts the player at full health, so the
		// health bar starts at 1.
		playerGameObject.GetComponent<FPSPlayer> ().hitPoints = playerHealthThisLevel;
		playerGameObject.GetComponent<FPSPlayer> ().maximumHitPoints = playerHealthThisLevel;
		cameraGameObject.GetComponent<SmoothMouseLook> ().minimumX = rotationCameraLimit [0];
		cameraGameObject.GetComponent<SmoothMouseLook> ().maximumX = rotationCameraLimit [1];
	}
	/// <summary>
	/// Collects the enabled types in two passes, first counting them to size the array and then
	/// filling it in the fixed order bald, mechanic, police, patient. Example: with only mechanic
	/// and patient enabled, selectedZombies is [zombies[1], zombies[3]].
	/// </summary>
	private void zombieAddingToScene()
	{
		int noofZombies = 0;
		if (useBaldZombie) 
		{
			noofZombies++;
		}
		if (useMechanicZombie)
		{
			noofZombies++;
		}
		if (usePoliceZombie)
		{
			noofZombies++;
		}
		if (usePatientZombie)
		{
			noofZombies++;
		}
		selectedZombies =  new GameObject[noofZombies];

		noofZombies = 0;
		if (useBaldZombie) 
		{
			selectedZombies [noofZombies] = zombies [0];
			noofZombies++;
		}
		if (useMechanicZombie) 
		{
			selectedZombies [noofZombies] = zombies [1];
			noofZombies++;
		}
		if (usePoliceZombie) 
		{
			selectedZombies [noofZombies] = zombies [2];
			noofZombies++;
		}
		if (usePatientZombie)
		{
			selectedZombies [noofZombies] = zombies [3];
			noofZombies++;
		}
	}
	private void customStartingFunc()
	{
		wavesPoints = wavesGameObject.transform.GetComponentsInChildren<Transform> ();
		// First wave zombie after 5 seconds, then one every zombieInsDelayTime seconds.
		InvokeRepeating ("generatingStartingZombies", 5f, zombieInsDelayTime);
	}
	/// <summary>
	/// Spawns one boss every 2 seconds until bossZombiesLeftToSpawn reaches zero, then stops its own
	/// repeat.
	/// </summary>
	private void generatingBossZombies()
	{
		if (bossZombiesLeftToSpawn > 0) 
		{
			spawnedBossZombie = Instantiate (bossZombie, wavesPoints [insPointsCounter].transform.position, Quaternion.identity);
			spawnedBossZombie.gameObject.GetComponent<CharacterDamage> ().hitPoints = bossZombieHealth;
			spawnedBossZombie.gameObject.GetComponent<AI> ().huntPlayer = true;
			bossZombiesLeftToSpawn--;
		}
		else
		{
			CancelInvoke ("generatingBossZombies");
		}
	}
	private void generatingTimerMissionZombies()
	{
		// The integer Range excludes its upper bound, so each enabled type is equally likely.
		generateRandomZombieNumber = UnityEngine.Random.Range (0, selectedZombies.Length);
		spawnedZombie = Instantiate (selectedZombies [generateRandomZombieNumber], wavesPoints [insPointsCounter].transform.position, Quaternion.identity);
		spawnedZombie.gameObject.GetComponent<CharacterDamage> ().hitPoints = zombieHealth;
		spawnedZombie.gameObject.GetComponent<AI> ().huntPlayer = true;
		generatedZombieCounter++;
		// Wraps back to 1 instead of 0 so the parent object's own Transform is never used as a
		// spawn point.
		if (insPointsCounter >= (wavesPoints.Length - 1))
		{
			insPointsCounter = 1;
		}
		else
		{
			insPointsCounter++;
		}
	}
	/// <summary>
	/// One zombie per call until the wave is full. The call that finds the counter past
	/// noOfZombiesPerwave spawns nothing: it starts the next wave, or on the last wave stops
	/// repeating and shows "Waves Completed". With 2 waves of 3, the calls go spawn, spawn, spawn,
	/// wave change, spawn, spawn, spawn, finish. The spawn point advances on every call, including
	/// those that spawn nothing.
	/// </summary>
	private void generatingStartingZombies()
	{
		if (generatedZombieCounter > noOfZombiesPerwave) 
		{
			if (noOfWaves > 1) 
			{
				noOfWaves--;
				generatedZombieCounter = 1;
			}
			else 
			{
				CancelInvoke ("generatingStartingZombies");
				Debug.Log ("wavesComplete");
				var temp = Instantiate (headShotTextGameObject);
				temp.transform.parent = canvasGameObject.transform;
				temp.gameObject.GetComponent<RectTransform> ().position = new Vector3 (0f, 150f, 0f);
				temp.gameObject.GetComponent<Text> ().text = "Waves Completed";

			}
		}
		else 
		{
				generateRandomZombieNumber = UnityEngine.Random.Range (0, selectedZombies.Length);
				spawnedZombie = Instantiate (selectedZombies [generateRandomZombieNumber], wavesPoints [insPointsCounter].transform.position, Quaternion.identity);
				spawnedZombie.gameObject.GetComponent<CharacterDamage> ().hitPoints = zombieHealth;
				spawnedZombie.gameObject.GetComponent<AI> ().huntPlayer = true;
				generatedZombieCounter++;
		}
		if (insPointsCounter >= (wavesPoints.Length - 1))
		{
			insPointsCounter = 1;
		}
		else
		{
			insPointsCounter++;
		}
	}
	/// <summary>
	/// Counts one kill, plays the HUD kill animation and shows the per-zombie score popup. In wave
	/// missions it then decides the outcome. Survival missions are resolved in Update instead.
	/// </summary>
	public void killedZombiesCounting()
	{
		killedZombies++;
		gameController.GetComponent<gamecontroller>().killedZombiesText.gameObject.GetComponent<Animator>().Play(0);
		showingText (scorePerZombieThisLevel.ToString());
		if (wavesOfZombies) 
		{
			// The win check runs first, so a last kill that both meets the mission and reaches
			// totalZombiesToKill counts as a win.
			if (checkMission ()) 
			{
				gameController.GetComponent<gamecontroller> ().missionTick.SetActive (true);
				gameController.GetComponent<gamecontroller> ().ShowGameWinPanel ();
				var temp = Instantiate (headShotTextGameObject);
				temp.transform.parent = canvasGameObject.transform;
				temp.gameObject.GetComponent<RectTransform> ().position = new Vector3 (0f, 150f, 0f);
				temp.gameObject.GetComponent<Text> ().text = "Mission Complete";

			} 
			else if (killedZombies >= totalZombiesToKill) 
			{
				gameController.GetComponent<gamecontroller> ().ShowLoseWinPanel ();
			}
		}

		// Static totals persist across scenes; gamecontroller.Start resets the kill, headshot and
		// score counts per level.
		gamecontroller.totalZombiesKilled += 1;
		gamecontroller.ScoreCounter += scorePerZombieThisLevel;

	}
	public void killedZombiesheadShotCountingShowingText()
	{
		var temp = Instantiate (headShotTextGameObject);
		temp.transform.parent = canvasGameObject.transform;
		temp.gameObject.GetComponent<RectTransform> ().position = new Vector3 (0f, 150f, 0f);
		temp.gameObject.GetComponent<Text> ().text = "Headshot+";
		gamecontroller.headShotCounter+=1;
		gameController.GetComponent<gamecontroller>().HeadshotText.gameObject.GetComponent<Animator>().Play(0);
	}
	/// <summary>
	/// Spawns a score popup under the canvas, lower than the 150 height used for banner texts, with
	/// "+" appended (for example "10+").
	/// </summary>
	private void showingText(string N)
	{
		var temp = Instantiate (scoreTextGameObject);
		temp.transform.parent = canvasGameObject.transform;
		temp.gameObject.GetComponent<RectTransform> ().position = new Vector3 (0, 77f, 0f);
		temp.gameObject.GetComponent<Text> ().text = N+"+";
	}

	// Update is called once per frame
	void Update()
	{
		if (timeSurvivalMission) 
		{
			timeToSurvive -= Time.deltaTime;
			// Convert.ToInt32 rounds to the nearest whole number, so 9.6 seconds left shows as 10.
			timerText.text = Convert.ToInt32 (timeToSurvive).ToString ();
			if (timeToSurvive <= 0) 
			{
				if (checkMission()==false)
				{
					gameController.GetComponent<gamecontroller> ().ShowLoseWinPanel ();
				}
				// Clearing the flag stops the countdown and all later mission checks in Update, so
				// the result is decided only once.
				timeSurvivalMission = false;
			}
			// A met mission ends the level early with a win, even before the timer runs out.
			if (checkMission()) 
			{
				gameController.GetComponent<gamecontroller> ().missionTick.SetActive (true);
				gameController.GetComponent<gamecontroller> ().ShowGameWinPanel ();
				var temp = Instantiate (headShotTextGameObject);
				temp.transform.parent = canvasGameObject.transform;
				temp.gameObject.GetComponent<RectTransform> ().position = new Vector3 (0f, 150f, 0f);
				temp.gameObject.GetComponent<Text> ().text = "Mission Complete";

				timeSurvivalMission = false;
			} 
		}
		calculatingHealth ();

	}
	private void calculatingHealth()
	{
		// Example: 30 hit points out of playerHealthThisLevel 120 gives a fill of 0.25.
		remainingHealth = playerGameObject.GetComponent<FPSPlayer> ().hitPoints;
		remainingHealth = remainingHealth / playerHealthThisLevel;
		healthFilledImage.fillAmount = remainingHealth;
	}
	/// <summary>
	/// Each target blocks completion only while it is larger than its counter, so a target of 0
	/// never blocks. Example: headshotKills 3 with headShotCounter 2 returns false. Each call also
	/// writes the current counts to the HUD texts, which Update relies on every frame in survival
	/// missions.
	/// </summary>
	private bool checkMission()
	{
		bool missionComplete = true;
		gameController.GetComponent<gamecontroller> ().killedZombiesText.text = killedZombies.ToString();
		if (simpleKills >  killedZombies) {
			if (simpleKills != 0) 
			{
				missionComplete = false;
			}
		}
		gameController.GetComponent<gamecontroller>().HeadshotText.text = gamecontroller.headShotCounter.ToString ();
		if (headshotKills > gamecontroller.headShotCounter) 
		{
			if (headshotKills != 0)
			{
				missionComplete = false;
			}
		}
		gameController.GetComponent<gamecontroller>().baldZombieCountText.text = baldZombieCount.ToString();
		if (balledKills > baldZombieCount) 
		{
			if (balledKills != 0)
			{
				missionComplete = false;
			}
		}
		gameController.GetComponent<gamecontroller>().mechanicZombieCountText.text = mechanicZombieCount.ToString();
		if (machanicKills > mechanicZombieCount)
		{
			if (machanicKills != 0) 
			{
				missionComplete = false;
			}
		}
		gameController.GetComponent<gamecontroller>().policeZombieCountText.text = policeZombieCount.ToString();
		if (policeKills > policeZombieCount) 
		{
			if (policeKills != 0) 
			{
				missionComplete = false;
			}
		}
		gameController.GetComponent<gamecontroller>().PatientZombieCountText.text = PatientZombieCount.ToString();
		if (patientKills > PatientZombieCount)
		{
			if (patientKills != 0) {
				missionComplete = false;
			}
		}
		return missionComplete;
	}
}
