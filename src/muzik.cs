/*
 * Keeps a single music player across scene loads and mutes it from the "muzik" pref.
 */
using UnityEngine;

public class muzik : MonoBehaviour {

    int muzikPrefs;
    void Awake ()
    {
        DontDestroyOnLoad(transform.gameObject);
        // The first instance survives, and any copy brought by a reloaded scene destroys itself.
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }
    void Start ()
    {
        muzikPrefs = PlayerPrefs.GetInt("muzik");
        if (muzikPrefs==0)
        {
            GetComponent<AudioSource>().mute = true;
        }
        if(muzikPrefs == 1)
        {
            GetComponent<AudioSource>().mute = false;
        }

        // Every 0.1 s, 0 mutes and 1 unmutes, while other values leave it unchanged.
        InvokeRepeating("kontrol",0.1f, 0.1f);
	}
	
	void kontrol ()
    {
        muzikPrefs = PlayerPrefs.GetInt("muzik");
        if (muzikPrefs== 0)
        {
            GetComponent<AudioSource>().mute = true;
        }
        if (muzikPrefs== 1)
        {
            GetComponent<AudioSource>().mute = false;
        }
    }

    void  OnLevelWasLoaded  ()
    {
        // Each scene load mutes it until the next check restores the pref's state.
        GetComponent<AudioSource>().mute = true;
    }
}
