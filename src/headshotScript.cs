using UnityEngine;

/// <summary>
/// Marks the head collider so a bullet hit kills the zombie at once, and only once.
/// </summary>
public class headshotScript : MonoBehaviour 
{
	string name;
	public GameObject root;

	// Use this for initialization
	void Start () 
	{
		gameObject.name = "Head";
		name = gameObject.name;
	}
	// Update is called once per frame
	void Update () 
	{
	}

	public void headShotDetected()
	{
		if (gameObject.name == name) 
		{
			// Renaming makes later hits fail the name check, so the instant kill fires a single
			// time.
			gameObject.name = "Bulled_Hit";
			root.gameObject.GetComponent<CharacterDamage> ().headShotDieAtOnce ();
		}
	}
}
