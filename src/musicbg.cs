using UnityEngine;

public class musicbg : MonoBehaviour
{



    // Use this for initialization
    void Start()
    {
        // A value of 1 means muted; 0 or an unset key leaves the source as configured.
        if (PlayerPrefs.GetInt(PP.musicPreference) == 1)
        {
            GetComponent<AudioSource>().mute = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
