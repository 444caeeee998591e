/*
 * Runs the gameplay scene's result flow. Start resets the per-level static counters, applies the
 * saved sound setting, instantiates the level prefab chosen by mainmenucontroller.selectedLevel
 * and writes the mission text from that level's targets. The level reports the outcome through
 * ShowGameWinPanel or ShowLoseWinPanel, and the winLose flag lets only the first result through. A
 * win unlocks the next level, shows an ad and the win panel after 2 seconds, adds the earned cash
 * to the saved total and animates the totals. A loss pauses the game; a fully watched rewarded
 * video revives the player. UI buttons are sent to gameplayButtonClick by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System.Collections.Generic;

public class gamecontroller : MonoBehaviour 
{
	//sound management
	public GameObject victorySoundGameObject;
	public GameObject bgMusic;

	public GameObject novideoText;
	public GameObject buttonCLickSound;
	/// <summary>
	/// Set by the first win or loss so later calls do nothing; cleared again only by a completed
	/// revive video.
	/// </summary>
	private bool winLose;
	public GameObject playerGameObject;//to revive player
	public GameObject winPanel;
	public GameObject losePanel;
	public GameObject pausePanel;
	//winning panel win panel text
	public Text headShotsText;//showing total headshots
	public Text cashEarnedText;//showing cash earned from killcounter
	public Text bonusText;//showing bonuscash
	public Text totalCashText;//cashEarnedText+StageBonusAmount
	public int totalScoreCounter = 200;
	/// <summary>
	/// Static so the level and the win panel share them; Start resets this one, totalZombiesKilled
	/// and ScoreCounter to 0 each time the scene loads, which replaces the initial values.
	/// </summary>
	public static   int headShotCounter=0;
	private int scoreSpinningCounter=0;
	public static   int totalZombiesKilled=50;
	public Text missionContent;
	public GameObject missionTick;
	public static   int ScoreCounter = 50;
	/// <summary>
	/// Not reset in Start; the level's LevelController.Start overwrites it with bonusOfThisLevel.
	/// </summary>
	public static   int bonusCash = 100;
	//lose panel
	//text showing to player
	public Text killedZombiesText;
	public Text HeadshotText;

	public Text baldZombieCountText;
	public Text mechanicZombieCountText;
	public Text policeZombieCountText;
	public Text PatientZombieCountText;




	//lets have a panel on top to tell player that mission for this level is this
	public GameObject currentLevel;
	public GameObject[] levels;


	/// <summary>
	/// One entry per animated win text (bonus, cash earned, headshots, total): 1 while still
	/// counting, 2 once its final value is shown.
	/// </summary>
	public int[] textcondition;
	public static  int modeSelectionPanelActive ;
	private GameObject addsObject;
	public AudioSource countAudio;
	public AudioClip countClip;
	static Dictionary<string, int> ck;//key->value
	// Use this for initialization
	void Start () 
	{
		headShotCounter = 0;
		totalZombiesKilled = 0;
		ScoreCounter = 0;
		addsObject = GameObject.FindGameObjectWithTag ("ads");
		// A soundPreference of 1 mutes all audio; any other value, including an unset key, plays
		// at full volume.
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt (PP.soundPreference) == 1)
		{
			AudioListener.volume = 0;
		} 
		else 
		{
			AudioListener.volume = 1;
		}
		// selectedLevel is 1-based and the levels array 0-based, so level 1 loads levels[0]; the
		// mode plays no part in choosing the prefab.
		currentLevel = Instantiate (levels[mainmenucontroller.selectedLevel-1]);
		customStartingMethod ();
		setMission ();
	}
	/// <summary>
	/// Adds only the non-zero targets, in a fixed order. Example: simpleKills 20 with every other
	/// target 0 gives "Get 20 Zombie Kills".
	/// </summary>
	private void setMission()
	{
		
		missionContent.text = "Get ";
		if (currentLevel.GetComponent<LevelController> ().simpleKills > 0) 
		{
			missionContent.text += ""+currentLevel.GetComponent<LevelController>().simpleKills+"";
		}
		if (currentLevel.GetComponent<LevelController> ().headshotKills > 0)
		{
			missionContent.text += " "+currentLevel.GetComponent<LevelController>().headshotKills+" Zombie Headshots";
		}
		if (currentLevel.GetComponent<LevelController> ().balledKills > 0)
		{
			missionContent.text +=" "+ currentLevel.GetComponent<LevelController>().balledKills+" Bald";
		}
		if (currentLevel.GetComponent<LevelController> ().machanicKills > 0) 
		{
			missionContent.text += " "+currentLevel.GetComponent<LevelController>().machanicKills+" Mechanic";
		}
		if (currentLevel.GetComponent<LevelController> ().policeKills > 0) 
		{
			missionContent.text += " "+currentLevel.GetComponent<LevelController>().policeKills+" Police";
		}
		if (currentLevel.GetComponent<LevelController> ().patientKills > 0)
		{
			missionContent.text += " "+currentLevel.GetComponent<LevelController>().patientKills+" Patient";
		}
		missionContent.text += " Zombie Kills";
	}
	private void customStartingMethod()
	{
		Time.timeScale = 1;
		textcondition = new int[]{1, 1, 1, 1};
	}
	// Update is called once per frame
	void Update () 
	{
	}
	void playButtonClick()
	{
		buttonCLickSound.GetComponent<AudioSource> ().Play ();
	}
	public void ShowGameWinPanel()
	{
		// Time is not paused on a win, so the 2-second Invoke and the score animation still run.
		if (!winLose) 
		{
			Debug.Log ("soundPlayed");
			bgMusic.GetComponent<AudioSource> ().mute = true;
			victorySoundGameObject.GetComponent<AudioSource> ().Play ();
			settingLevelLockingUnlockingPreference ();
			winLose = true;
			// The delay lets the victory sound play before the ad and the panel show.
			Invoke ("winPanelDelay", 2f);
		}
	}
	void winPanelDelay()
	{
		Debug.Log ("soundstopped");
		addsObject.GetComponent<adsMgr> ().showUnityAddMob ();
		winPanel.SetActive (true);
		countingTotalScore ();
		InvokeRepeating ("spinningScore",0.2f,0.05f);
	}
	private void settingLevelLockingUnlockingPreference()
	{
		// Global level index is (mode-1)*4 + level, e.g. mode 2 level 3 gives 7; only beating the
		// highest unlocked level unlocks the next, up to 16.
		int currentPlayingLevel = (mainmenucontroller.selectedMode - 1) * 4 + mainmenucontroller.selectedLevel;
		if (currentPlayingLevel == PlayerPrefs.GetInt (PP.unlockedLevelsPreference)) 
		{
			if (PlayerPrefs.GetInt (PP.unlockedLevelsPreference) < 16)
			{
				PlayerPrefs.SetInt (PP.unlockedLevelsPreference, PlayerPrefs.GetInt (PP.unlockedLevelsPreference) + 1);	
			} 
		}
		else 
		{
			Debug.Log ((currentPlayingLevel + 1));
			Debug.Log (PlayerPrefs.GetInt (PP.unlockedLevelsPreference));
		}
	}
	public void ShowLoseWinPanel()
	{
		// Pause and mute happen only with the first result, so a pending win panel still opens.
		if (!winLose)
		{   
			Time.timeScale = 0;
			AudioListener.volume = 0;
			addsObject.GetComponent<adsMgr> ().showUnityAddMob ();
			winLose = true;
			losePanel.SetActive (true);	
		}
	}
	public void gameplayButtonClick(Button B)
	{
		playButtonClick ();
		// Matches on the name of the clicked button's GameObject; names outside these cases only
		// play the click sound.
		switch (B.name) 
		{
		case"pause":
            addsObject.GetComponent<adsMgr>().showUnityAddMob();
			pausePanel.SetActive (true);
			Time.timeScale = 0;
			AudioListener.volume = 0;
			break;
		case "restart":
			// Reloading reruns Start, which resets the static counters and timeScale.
			SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
			break;
		case "cnext":
			// Levels within a mode run 1 to 4; after the fourth, the static flag is set before
			// loading the main menu, since statics keep their value across the scene load.
			if (mainmenucontroller.selectedLevel < 4)
			{
				mainmenucontroller.selectedLevel = mainmenucontroller.selectedLevel + 1;
				SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
			} 
			else 
			{
				modeSelectionPanelActive = 1;
				SceneManager.LoadScene ("mainmenu");
			}
			break;
		case "mainmenu":
			SceneManager.LoadScene ("mainmenu");
			break;
		case "resume":
			// Resume restores the volume from the sound preference instead of always unmuting.
			if (PlayerPrefs.GetInt (PP.soundPreference) == 1)
			{
				AudioListener.volume = 0;
			} 
			else 
			{
				AudioListener.volume = 1;
			}
			pausePanel.SetActive (false);
			Time.timeScale = 1;
			break;
		}
	}
	public void reviveMethod() 
	{
		playUnityRewardedVideo ();
	}

	public void countingTotalScore()    //calling once when player releases
	{
		// Example: ScoreCounter 60 and bonusCash 100 add 160 to the saved cash total; this runs
		// once per win.
		totalScoreCounter = ScoreCounter+bonusCash;
		PlayerPrefs.SetInt(PP.totalCashPreference,PlayerPrefs.GetInt(PP.totalCashPreference)+totalScoreCounter);
	}                                      
	public void spinningScore()
	{
		countAudio.PlayOneShot (countClip);
		// All four texts count up together in steps of 5 every 0.05s and each stops on its own
		// value.
		scoreSpinningCounter += 5;
		if (textcondition [0] == 1) 
		{
			bonusText.text = scoreSpinningCounter.ToString ();
			// Example: with bonusCash 100 the bonus text reaches its value on the 20th step, one
			// second after the first.
			if (scoreSpinningCounter >= bonusCash) 
			{
				textcondition [0] = 2;
				bonusText.text = bonusCash.ToString ();
			}
		}
		if (textcondition [1] == 1)
		{
			cashEarnedText.text = scoreSpinningCounter.ToString ();
			if (scoreSpinningCounter >= ScoreCounter)
			{
				textcondition [1] = 2;
				cashEarnedText.text = ScoreCounter.ToString ();
			}
		}
		if (textcondition [2] == 1) 
		{
			headShotsText.text = scoreSpinningCounter.ToString ();
			if (scoreSpinningCounter >= headShotCounter) 
			{
				textcondition [2] = 2;
				headShotsText.text = headShotCounter.ToString ();
			}
		}
		if (textcondition [3] == 1)
		{
			totalCashText.text = scoreSpinningCounter.ToString ();
			if (scoreSpinningCounter >= totalScoreCounter) 
			{
				textcondition [3] = 2;
				totalCashText.text = totalScoreCounter.ToString ();
			}
		}
		// Once all four values are shown, the repeat stops and all audio is muted.
		if (textcondition [0] == 2 && textcondition [1] == 2 && textcondition [2] == 2 && textcondition [3] == 2) 
		{
			CancelInvoke ("spinningScore");
			AudioListener.volume = 0;
		} 
	}
	public void playUnityRewardedVideo()
	{   // Check if the ad is ready to be shown before trying to show it. 
		// Uses the Unity Ads placement "rewardedVideo"; if it is not ready, only novideoText is
		// shown and the game stays paused.
		if (Advertisement.IsReady("rewardedVideo")) 
		{   // Create an ShowOPtion object that gets sent to the Handle showResult 
			// method when the video has been watched.
			var options = new ShowOptions { resultCallback = HandleShowResult};

			// Show the ad and modify the method to gets called when the ad has finished
			Advertisement.Show("rewardedVideo", options);
		}
		else
		{
			novideoText.SetActive (true);
		}
	}                            
	/// <summary>
	/// Only a finished video revives the player. Skipped or failed results leave the lose panel
	/// open and the game paused.
	/// </summary>
	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");

			if (PlayerPrefs.GetInt (PP.soundPreference) == 1) 
			{
				AudioListener.volume = 0;
			} 
			else 
			{
				AudioListener.volume = 1;
			}
			losePanel.SetActive (false);
			Time.timeScale = 1;
			// Clearing winLose lets the revived run end again with a win or a loss.
			winLose = false;

			losePanel.SetActive (false);
			// Refills the player to the level's full health, the same value LevelController used
			// at the start of the level.
			playerGameObject.GetComponent<FPSPlayer> ().hitPoints = currentLevel.GetComponent<LevelController> ().playerHealthThisLevel;
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}
}
