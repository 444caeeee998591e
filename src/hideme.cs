using UnityEngine;

/// <summary>
/// Hides its object after 0.8 seconds; repeats every time seconds but has no effect once inactive.
/// </summary>
public class hideme : MonoBehaviour {
	public float time;
	// Use this for initialization
	void Start () 
	{
		InvokeRepeating ("hideText", 0.8f,time);
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	void hideText()
	{
		gameObject.SetActive (false);
	}
}
