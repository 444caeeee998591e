using UnityEngine;

public class zombieHealthBarLookat : MonoBehaviour {
	public GameObject player;
	// Use this for initialization
	void Start () {
		// Requires an object tagged Player to exist when this starts.
		player = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt (player.transform);
	}
}
