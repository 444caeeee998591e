/*
 * Runs the main menu: it shows the cash total, the sound and music toggles, mode and level
 * selection, a gun store and a rewarded-video cash bonus, and it reads and writes its saved values
 * through PlayerPrefs keys named in PP. Start resets the selection fields, applies the saved audio
 * settings and shows mode buttons based on the unlocked-level count. UI buttons call the public
 * click handlers and pass the clicked Button, whose GameObject name is either a command word or a
 * 1-based number. The chosen mode, level and gun are kept in static fields, and the chosen mode
 * decides which gameplay scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

public class mainmenucontroller : MonoBehaviour {

	public GameObject novideoavailable;
	public GameObject loadingPanel;
	public GameObject musicBg;
	public GameObject buttonClickSound;
	public GameObject[] soundButtons;
	public GameObject[] musicButtons;
	public GameObject[] levelsButton;
	public GameObject[] modeButtons;
	public GameObject mainmenuPanel;
	public GameObject modeplusLevelSelectionPanel;
	public GameObject modeSelection;
	public GameObject levelSelection;
	public GameObject storePanel;
	public GameObject settingspanel;
	public GameObject exitPanel;
	/// <summary>
	/// These are static, so their values survive the scene load started from this menu, and other
	/// classes can read them without an instance.
	/// </summary>
	public static int selectedMode;
	public static int selectedLevel;
	/// <summary>
	/// This is a 1-based gun number parsed from the store button name, so arrays are indexed with
	/// selectedGun-1.
	/// </summary>
	public int selectedGun;
	/// <summary>
	/// This is set only when the viewed gun is already owned or has just been bought.
	/// </summary>
	public static int finalSelectedGun;
	public GameObject lockGameObject;
	public GameObject gunObject3d;
	public GameObject equppedButton;
	public GameObject buyButton;
	public GameObject priceImage;
	public GameObject[] gunProperties;
	public GameObject[] gunsButtons;
	public GameObject[] gunsGameObjects;
	/// <summary>
	/// Gun prices are indexed by selectedGun-1, in step with gunsGameObjects and gunProperties.
	/// </summary>
	public int[] prices;
	public GameObject notenoughcash;
	public GameObject exitButton;
	public GameObject levelsBackButton;
	public GameObject modeBackButton;
	public GameObject storeback;
	public Text gunsPriceText;
	public Text selectedtextText;
	public Text selectedLevelText;
	public Text cashText;
	// Use this for initialization

	void Start () {

		Time.timeScale = 1;
		AudioListener.volume = 1;
		selectedMode = 1;
		selectedLevel = 1;
		selectedGun = 0;
		finalSelectedGun = selectedGun;
		// A cash key that was never written reads as 0.
		cashText.text = PlayerPrefs.GetInt (PP.totalCashPreference).ToString ();
		soundSystem ();


		// An unset key reads as 0, so the first run stores 1. This keeps modeUnlockingSystem from
		// indexing modeButtons at -1.
		if (PlayerPrefs.GetInt (PP.unlockedLevelsPreference) == 0) {
			PlayerPrefs.SetInt (PP.unlockedLevelsPreference, 1);
		}
		modeUnlockingSystem ();
		// When this static flag is 1, the menu opens directly on mode selection. It is reset to 0
		// first so that this happens only once per setting.
		if (gamecontroller.modeSelectionPanelActive == 1) {
			gamecontroller.modeSelectionPanelActive = 0;
			settingmodepanelactive ();
		}
	}

	void settingmodepanelactive()
	{
		mainmenuPanel.SetActive (false);
		modeplusLevelSelectionPanel.SetActive (true);
		modeSelection.SetActive (true);
		modeBackButton.SetActive (true);
	}
	void soundSystem()
	{
		// A preference of 0, which is also the value of an unset key, means unmuted. In that case
		// the first toggle button is shown.
		if (PlayerPrefs.GetInt (PP.soundPreference) == 0) 
		{
			soundButtons [0].SetActive(true);
			soundButtons [1].SetActive(false);
			buttonClickSound.GetComponent<AudioSource>().mute = false;
		}
		else
		{
			soundButtons [0].SetActive(false);
			soundButtons [1].SetActive(true);
			buttonClickSound.GetComponent<AudioSource>().mute = true;
		}

		if (PlayerPrefs.GetInt (PP.musicPreference) == 0) {
			musicButtons [0].SetActive(true);
			musicButtons [1].SetActive(false);
			musicBg.GetComponent<AudioSource>().mute = false;
		}
		else
		{
			musicButtons [0].SetActive(false);
			musicButtons [1].SetActive(true);
			musicBg.GetComponent<AudioSource>().mute = true;
		}
	}
	void playButtonClickSound()
	{
		buttonClickSound.GetComponent<AudioSource>().Play ();
	}
	void updateText()
	{
		cashText.text = PlayerPrefs.GetInt (PP.totalCashPreference).ToString ();
	}
	// Update is called once per frame
	void Update () {
		
	}

	public void modeUnlockingSystem()
	{
		hidingmodesArrows ();
		int unlockedlevels = PlayerPrefs.GetInt (PP.unlockedLevelsPreference);
		// Each mode holds 4 levels. With 6 unlocked levels, 6/4 is 1 with remainder 2, so modes 1
		// and 2 are shown and the arrow is placed on index 1. With 8 unlocked levels, the
		// remainder is 0, so modes 1 and 2 are shown and the arrow goes on index 1.
		int numberofmodesshow = unlockedlevels/4;
		if(unlockedlevels%4==0)
		{
		for(int i=0;i<numberofmodesshow;i++)
		{
			modeButtons[i].gameObject.SetActive(true);
		}
			// The arrow marks the highest mode that can be reached.
			modeButtons[numberofmodesshow-1].transform.FindChild("arrow").gameObject.SetActive(true);
		}
		else
		{
			for(int i=0;i<numberofmodesshow+1;i++)
			{
				modeButtons[i].gameObject.SetActive(true);
			}
			modeButtons[numberofmodesshow].transform.FindChild("arrow").gameObject.SetActive(true);
		}
	}
	void hidingmodesArrows()
	{
		foreach(GameObject button in modeButtons)
		{
			button.gameObject.transform.FindChild("arrow").gameObject.SetActive(false); 
		}
	}
	void hidinglevelsArrows()
	{
		foreach(GameObject button in levelsButton)
		{
			button.gameObject.transform.FindChild("arrow").gameObject.SetActive(false); 
		}
	}
	public void modesButtonClick(Button B)
	{
		hidingmodesArrows ();
		// The arrow for a mode is a sibling of the clicked Button, found through its parent. This
		// means the modeButtons entries are those parents.
		B.gameObject.transform.parent.FindChild ("arrow").gameObject.SetActive (true);

		playButtonClickSound ();
		// The button name must be an integer string, or Convert throws a FormatException.
		selectedMode = Convert.ToInt32(B.name);
		selectedtextText.text = selectedMode.ToString ();
		unlockingLevelsSystem ();
	}
	public void unlockingLevelsSystem()
	{

		// Every level button is locked first, and then only the reachable ones are reopened.
		foreach (GameObject unlocking in levelsButton) {
			unlocking.GetComponent<Button> ().interactable = false;
			unlocking.transform.FindChild ("Lock").gameObject.SetActive (true);
			unlocking.transform.FindChild ("Text").gameObject.SetActive (false);
		}
		// This is the number of levels before the selected mode. For example, mode 2 gives 4, so
		// with 6 unlocked levels n is 2 and the first two level buttons open. With 10 unlocked
		// levels n is 6, which is clamped to 4.
		int levelselection=((selectedMode-1) * 4);
		int unlockedlevels = PlayerPrefs.GetInt (PP.unlockedLevelsPreference);
		if (unlockedlevels >= (levelselection))
		{
			int n= unlockedlevels-levelselection;
			if(n>=4)
			{
				n=4;
			}
			for(int i=0;i<n;i++)
			{
				levelsButton[i].GetComponent<Button>().interactable=true;
				levelsButton[i].transform.FindChild("Lock").gameObject.SetActive(false);
				levelsButton[i].transform.FindChild("Text").gameObject.SetActive(true);
			}
		}
		else
		{
			for(int i=0;i<4;i++)
			{
				levelsButton[i].GetComponent<Button>().interactable=true;
				levelsButton[i].transform.FindChild("Lock").gameObject.SetActive(false);
				levelsButton[i].transform.FindChild("Text").gameObject.SetActive(true);
			}
		}
		// Selecting a mode selects its first level, with its text and arrow.
		selectedLevel = 1;
		selectedLevelText.text = "1";
		hidinglevelsArrows ();
		levelsButton [0].transform.FindChild ("arrow").gameObject.SetActive (true);
	}
	
	public void levelSelectedButtonClick(Button B)
	{
		hidinglevelsArrows ();
		// Unlike mode buttons, a level button holds its own arrow child.
		B.gameObject.transform.FindChild ("arrow").gameObject.SetActive (true);
		playButtonClickSound ();
		selectedLevelText.text = B.name;
		selectedLevel = Convert.ToInt32(B.name);

	}
	public void playlevelButtonClick(Button B)
	{
	}
	 
	public void gunsStoreButtonClick(Button B)
	{
		playButtonClickSound ();
		// Guns 1 and 2 are marked owned on every store click, so they never show the buy button.
		PlayerPrefs.SetInt(PP.weaponslockingunlocking + "1",1);
		PlayerPrefs.SetInt(PP.weaponslockingunlocking + "2",1);
		selectedGun = Convert.ToInt32 (B.name);
		foreach (GameObject gunButton in gunsButtons) 
		{
			// The highlight (parent Image and Animator) is cleared on every gun and then enabled
			// only on the clicked one.
			gunButton.transform.parent.gameObject.GetComponent<Image>().enabled=false;
			gunButton.transform.parent.gameObject.GetComponent<Animator>().enabled=false;
		}
		foreach (GameObject gunProperty in gunProperties) {
			gunProperty.SetActive(false);}
		foreach (GameObject gun in gunsGameObjects) {
			gun.SetActive(false);}

		gunsGameObjects[selectedGun-1].SetActive (true);
		gunProperties [selectedGun - 1].SetActive (true);
		B.gameObject.transform.parent.GetComponent<Image>().enabled=true;
		B.gameObject.transform.parent.gameObject.GetComponent<Animator>().enabled=true;
		// An owned gun is equipped at once. Otherwise the price, buy button and lock are shown,
		// and finalSelectedGun is left unchanged.
		if (PlayerPrefs.GetInt (PP.weaponslockingunlocking + selectedGun.ToString ()) == 1) {
			buyButton.SetActive (false);
			lockGameObject.SetActive (false);
			equppedButton.SetActive (true);
			finalSelectedGun=selectedGun;
		} else {
			Debug.Log(prices[selectedGun-1]);
			gunsPriceText.text = prices [selectedGun - 1].ToString ();
			buyButton.SetActive (true);
			lockGameObject.SetActive (true);
			equppedButton.SetActive (false);
			Debug.Log (PlayerPrefs.GetInt (PP.weaponslockingunlocking + B.ToString ()) );
			Debug.Log(( PP.weaponslockingunlocking + B.ToString ()));
		}
	}
	public void butButtonClick()
	{
		playButtonClickSound ();
		int cash = PlayerPrefs.GetInt (PP.totalCashPreference);
		// The purchase succeeds when the price is at most the saved cash. For example, a price of
		// 500 with 700 cash saves 200 and refreshes the label.
		if (prices [selectedGun - 1] <=cash )
		{
			cash -=prices[selectedGun-1];
			PlayerPrefs.SetInt (PP.totalCashPreference, cash);
			if(selectedGun==9)
			{
				PlayerPrefs.SetInt (PP.weaponslockingunlocking + "11", 1);
			}
			else
			PlayerPrefs.SetInt (PP.weaponslockingunlocking + selectedGun.ToString (), 1);

			lockGameObject.SetActive (false);
			buyButton.SetActive (false);
			equppedButton.SetActive (true);
			finalSelectedGun = selectedGun;
			updateText ();
		}
		else
		{
			notenoughcash.SetActive (true);
		}
	}
	public void mainmenuButtonClick(Button B)
	{
		playButtonClickSound ();

		// The button name is the command. A name that matches no case only plays the click sound.
		switch (B.name) {
		case "freecash":
			playUnityRewardedVideo();
			break;
		case "rateus":
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.zombieshooter");
			break;
		case "moregames":
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Games");
			break;
		case "settings":
			settingspanel.SetActive (true);
			break;
		case "exit":
			exitPanel.SetActive (true);
			break;
		case "exityes":
			Application.Quit ();
			break;
		case "exitno":
			exitPanel.SetActive (false);
			break;
		case "play":
			mainmenuPanel.SetActive (false);
			modeplusLevelSelectionPanel.SetActive (true);
			modeSelection.SetActive (true);
			modeBackButton.SetActive (true);
			// The mode buttons are rebuilt every time the selection screen opens, so newly
			// unlocked modes appear.
			modeUnlockingSystem ();
			break;
		case "modeplay":
			modeSelection.SetActive (false);
			levelSelection.SetActive (true);
			// Entering level selection recomputes the locks for the chosen mode and resets the
			// selection to its level 1.
			unlockingLevelsSystem ();
			levelsBackButton.SetActive (true);
			break;
		case "store":
			gunObject3d.SetActive(true);
			mainmenuPanel.SetActive (false);
			storePanel.SetActive (true);
			storeback.SetActive (true);
			break;
		case "levelplay":
			loadingPanel.SetActive(true);

			// Modes 1 to 4 each map to their own gameplay scene. The chosen level stays in the
			// static selectedLevel field.
			if(selectedMode==1)
			{
			SceneManager.LoadScene("gameplay1");
			}
			else if(selectedMode==2)
			{
			SceneManager.LoadScene("gameplay2");
			}
			else if(selectedMode==3)
			{
			SceneManager.LoadScene("gameplay3");
			}
			else if(selectedMode==4)
			{
			SceneManager.LoadScene("gameplay4");
			}

				break;
		case "modeback":
			modeplusLevelSelectionPanel.SetActive (false);
			modeSelection.SetActive (false);
			levelSelection.SetActive (false);
			mainmenuPanel.SetActive (true);
			modeBackButton.SetActive (false);
			break;
		case "levelsback":
			levelSelection.SetActive (false);
			modeSelection.SetActive (true);
			levelsBackButton.SetActive (false);
			break;
		case "storeback":
			gunObject3d.SetActive(false);
			storePanel.SetActive (false);
			storeback.SetActive (false);
			mainmenuPanel.SetActive (true);
			break;
		// "musicon" is the button shown while music plays. Clicking it stores 1, which soundSystem
		// and musicbg both read as muted.
		case "musicon":
			musicButtons [0].SetActive(false);
			musicButtons [1].SetActive(true);
			PlayerPrefs.SetInt (PP.musicPreference, 1);
			musicBg.GetComponent<AudioSource>().mute = true;
			break;
		case "musicoff":
			musicButtons [0].SetActive(true);
			musicButtons [1].SetActive(false);
			PlayerPrefs.SetInt (PP.musicPreference, 0);
			musicBg.GetComponent<AudioSource>().mute = false;
			break;
		// This mirrors the music toggles. A stored 1 mutes the button-click source.
		case "soundon":
			soundButtons [0].SetActive(false);
			soundButtons [1].SetActive(true);
			PlayerPrefs.SetInt (PP.soundPreference, 1);
			buttonClickSound.GetComponent<AudioSource>().mute = true;
			break;
		case "soundoff":
			soundButtons [0].SetActive(true);
			soundButtons [1].SetActive(false);
			PlayerPrefs.SetInt (PP.soundPreference, 0);
			buttonClickSound.GetComponent<AudioSource>().mute = false;
			break;
		case "settingsclose":
			settingspanel.SetActive (false);
			break;
		}
	}




	public void playUnityRewardedVideo()
	{
		// The video is shown only if the "rewardedVideo" placement is ready. Otherwise a notice
		// panel opens.
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
		else
		{
			novideoavailable.SetActive(true);
		}
	}


	void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			// Only a finished video grants cash: 100 is added to the saved total and the label is
			// refreshed. Skipped or failed results only log.
			PlayerPrefs.SetInt(PP.totalCashPreference, PlayerPrefs.GetInt(PP.totalCashPreference) + 100);
			updateText();
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
}
