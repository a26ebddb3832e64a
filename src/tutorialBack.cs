/*
 * On Android, the back key hides this object, unmutes the audio of the vehicle tagged "arac" and
 * sets the time scale to 1.3. The vehicle is looked up once, in Start.
 */
using UnityEngine;

public class tutorialBack : MonoBehaviour {

	private RearWheelDrive arabaScript;

	void Start () {

		arabaScript = GameObject.FindGameObjectWithTag("arac").GetComponent<RearWheelDrive>();
	}

	void Update () {

		geriTusKontrol ();

	}

	void geriTusKontrol () {

		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) {
			gameObject.SetActive (false);
			arabaScript.gameObject.GetComponent<AudioSource> ().mute = false;
			Time.timeScale = 1.3f;
			return;
		}
	}

}
