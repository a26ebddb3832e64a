/*
 * Keeps one flag holder across scenes; any later copy destroys itself in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class oyunMenuAyarlamalari : MonoBehaviour {

	public bool oyun, oyunOnline, oyunCashPlay;

	void Awake () {
		DontDestroyOnLoad(transform.gameObject);

		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}

	}
}
