using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Resets time scale in case a paused or lost game left it at 0, then opens the main menu after 2
/// seconds.
/// </summary>
public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		Time.timeScale = 1;
		Invoke ("loadMainMenu", 2f);
	}
	
	// Update is called once per frame
	void Update ()
    {

	}
	private void loadMainMenu()
    {
		SceneManager.LoadScene ("mainmenu");
	}
}
