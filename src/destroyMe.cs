using UnityEngine;

/// <summary>
/// Destroys its object after time seconds; used for spawned popup texts.
/// </summary>
public class destroyMe : MonoBehaviour {

	public float time;
	// Use this for initialization
	void Start () 
	{
		Invoke ("destroyText", time);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void destroyText()
	{
		Destroy (gameObject);
	}
}
