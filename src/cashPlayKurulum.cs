using UnityEngine;

/// <summary>
/// Kept across scenes; starts a found cash game, whose id is the seed every peer shares, and sends its final score.
/// </summary>
public class cashPlayKurulum : MonoBehaviour {

	public bool cashPlaySecildi;
	public string oyunID;

	void Awake () {
		DontDestroyOnLoad(transform.gameObject);

		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}
	}

	void Start () {
		Cashplay.Client.GameFound += oyunBulundu;
	}

	void OnDestroy () {
		Cashplay.Client.GameFound -= oyunBulundu;
	}

	void oyunBulundu (long gelenOyunID) {
		cashPlaySecildi = true;
		oyunID = gelenOyunID.ToString ();
		PlayerPrefs.SetString ("mod", "online");
		PlayerPrefs.SetInt ("onlineToplam", 0);
		Application.LoadLevel ("oyun");
	}

	public void oyunBitis (int skor) {
		Cashplay.Client.ReportScore (skor);
	}
}
