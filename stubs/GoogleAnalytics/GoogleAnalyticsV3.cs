// Stand-in for the Google Analytics service's component: it keeps itself across scenes and prints events instead of sending them.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
		if (FindObjectsOfType (GetType ()).Length > 1) Destroy (gameObject);
	}

	public void LogEvent (string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log ("GAv3 " + eventCategory + " | " + eventAction + " | " + eventLabel + " | " + value);
	}
}
