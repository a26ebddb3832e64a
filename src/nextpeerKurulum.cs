using UnityEngine;

/// <summary>
/// Kept across scenes; starts the race when a tournament starts and sends the round's final score.
/// </summary>
public class nextpeerKurulum : MonoBehaviour {

	public bool cashPlayAktif;

	void Awake () {
		DontDestroyOnLoad(transform.gameObject);

		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}
	}

	void Start () {
		Nextpeer.DidStartTournament += turnuvaBasladi;
	}

	void OnDestroy () {
		Nextpeer.DidStartTournament -= turnuvaBasladi;
	}

	void turnuvaBasladi () {
		// The menu has already set mode "online" and cleared onlineToplam.
		Application.LoadLevel ("oyun");
	}

	public void bolumGecis (int skor) {
		Nextpeer.ReportControlledTournamentOverWithScore ((uint)skor);
	}
}
