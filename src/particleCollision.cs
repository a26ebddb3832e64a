/*
 * Plays one of two child particle effects, plus a sound if the "ses" setting is 1, when entering a
 * "zemin" trigger; it fires once until a "zemin" exit resets the count.
 */
using UnityEngine;

public class particleCollision : MonoBehaviour {
	private int sayac;

	// Use this for initialization
	void Start () {
		sayac = 0;	
	}

	void OnTriggerEnter(Collider other) {

		if (other.gameObject.tag == "zemin") {
			sayac++;
			if (sayac == 1) {
				int rndNo = Random.Range (0, 50);
				// The integer Range(0, 50) returns 0 to 49, so 16 of 50 values (32%) pick child 0.
				if (rndNo <= 15) {
					transform.GetChild (0).GetComponent<ParticleSystem> ().Play ();
				} else {
					transform.GetChild (1).GetComponent<ParticleSystem> ().Play ();
				}
				if (PlayerPrefs.GetInt ("ses") == 1) {
					gameObject.GetComponent<AudioSource> ().Play ();
				}
			}

		}
	}

	void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "zemin") {
			sayac = 0;
		}
	}
}
