/*
 * Sets up a play scene from saved preferences. Awake reads the mode, score, level and vehicle
 * index, finds the score label, spawns a map prefab and a vehicle for the saved mode, and then
 * tints the particle material by the map's road type. The spawned map is held in go, which
 * particleKontrol reads, so modSecimi must run before it. Level mode adds a stair of star objects
 * near the finish collider. The sonsuz and online modes draw the map at random instead, with a
 * seed in one online case, and add a finish flag. Update refreshes the score label in those two
 * modes, and yuksekSkorCekme saves and reports a new best score.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class oyunKurucu : MonoBehaviour {

	/// <summary>
	/// Vehicle prefabs. Level mode picks index 0 to 3 by region, and the random modes pick any
	/// index below Length.
	/// </summary>
	public GameObject[] araclar;
	/// <summary>
	/// Level mode indexes these by level. The random modes use an index in 0..9, so they need at
	/// least ten entries each.
	/// </summary>
	public GameObject[] haritalarToprak, haritalarAsfalt, haritalarKar, haritalarCol;
	public Transform spawnArac, spawnHarita;

	int aracSayi;
	public int sayilar { get; set; }
	int rndSayi;
	/// <summary>
	/// bolgeSayisi is the exclusive upper bound of the random region draw. A draw of 3 is redrawn,
	/// and only draws of 0, 1 and 2 spawn a map.
	/// </summary>
	public int level, bolgeSayisi;
	/// <summary>
	/// Road type of the current map, read from its platformTur component. Being static, it is
	/// shared through the class.
	/// </summary>
	public static string yolIsim;
	public string mod;

	public Material toprakParticle;
	public Color asphalt, grass, snowy, sand;

	/// <summary>
	/// Static, so the scene shares one value through the class. prefsCekme loads skor from the
	/// saved "skor".
	/// </summary>
	public static ObscuredInt skor, yuksekSkor;
	Text skorText, levelDegerText;
	public Text yuksekSkorText, bitisSkorText;

	GameObject go, bitisOBJ;
	public GameObject yildiz3D, bitisBayrak;
	public GameObject levelOBJ, pauseMenuOBJ, tutorialButtonOBJ, skorOBJ, multiplayerKalanOBJ, yeniRekorPanel;

    string eventCategory;
    GoogleAnalyticsV3 googleAnalytics;

	public Color sisRengi;

	void Awake () {

		AudioListener.volume = 1f;

        eventCategory = null;
        eventCategory = string.Empty;

		baslangicKurulum ();

    }

	/// <summary>
	/// The order matters. prefsCekme sets level before modSecimi indexes the maps with it, and
	/// modSecimi sets go before particleKontrol reads it.
	/// </summary>
	public void baslangicKurulum (){

		prefsCekme ();
		objeBulma ();
		modSecimi ();
		particleKontrol ();

		// && binds tighter than ||. The condition is therefore (sonsuz with a zero saved score and
		// videoluReklam 0) or (online with onlineToplam 0), and only then is the start event sent.
		if (PlayerPrefs.GetString ("mod") == "sonsuz" && ObscuredPrefs.GetInt ("skor") == 0 && PlayerPrefs.GetInt ("videoluReklam") == 0 || PlayerPrefs.GetString ("mod") == "online" && PlayerPrefs.GetInt ("onlineToplam") == 0) {

            sendEventAnalyticsOtherMode ();

		}

        if (PlayerPrefs.GetString("mod") == "level") {
            sendEventLevelMode ();
        }

    }

    /// <summary>
    /// Logs two events: a total start, and a per-mode start whose text carries the 1-based level,
    /// so level 0 gives "level1 Started". There is no try here, so an exception, such as a missing
    /// "GAv3" object, leaves setup.
    /// </summary>
    void sendEventLevelMode() {

        googleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();
        
        googleAnalytics.LogEvent(eventCategory + "InGame/Total", "Game Started", string.Empty, 1);
        Debug.Log(eventCategory + "Game Started");

        var LevelText = "InGame/" + PlayerPrefs.GetString("mod");
        var screenText = PlayerPrefs.GetString("mod") + (level+1) + " Started";
        googleAnalytics.LogEvent(eventCategory + LevelText, screenText, string.Empty, 1);
        Debug.Log(eventCategory + LevelText + " - " + screenText);

    }

    /// <summary>
    /// Sends the same two events with no level number, for example "sonsuz Game Started". Any
    /// exception is swallowed.
    /// </summary>
    void sendEventAnalyticsOtherMode() {

        try {

            googleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();
        
            googleAnalytics.LogEvent(eventCategory + "InGame/Total", "Game Started", string.Empty, 1);
            Debug.Log(eventCategory + "Game Started");

            var LevelText = "InGame/" + PlayerPrefs.GetString("mod");
            var screenText = PlayerPrefs.GetString("mod") + " Game Started";
            googleAnalytics.LogEvent(eventCategory + LevelText, screenText, string.Empty, 1);
            Debug.Log(eventCategory + LevelText + " - " + screenText);

        }
        catch {}
    }

	/// <summary>
	/// Runs only in the sonsuz and online modes. A score above the stored best is saved, shown and
	/// opens the record panel; otherwise the old best is shown. The final score is then displayed
	/// and the stored best is sent to the leaderboard. Any exception is swallowed.
	/// </summary>
	public void yuksekSkorCekme (){

		try {

			if (mod == "sonsuz" || mod == "online"){

				yuksekSkor = ObscuredPrefs.GetInt ("yuksekSkor");

				// Strictly greater, so a tie is no record: a score of 120 against a best of 120
				// keeps the old best text.
				if (skor > yuksekSkor) {

					ObscuredPrefs.SetInt ("yuksekSkor", skor);
					yuksekSkorText.text = skor.ToString();
					yeniRekorPanel.SetActive (true);
					Social.ReportProgress ("ACHIEVEMENT_ID_PLACEHOLDER", 100, (bool success) => {});

				} else
					yuksekSkorText.text = yuksekSkor.ToString();
			
				bitisSkorText.text = skor.ToString ();
				// Read again so that the score sent is the value just saved whenever a record was
				// set.
				yuksekSkor = ObscuredPrefs.GetInt ("yuksekSkor");
				Social.ReportScore (yuksekSkor, "LEADERBOARD_ID_PLACEHOLDER", (bool success) => {});

			}
		}
		catch {}

	}

	void Start () {

		GameObject.Find ("AnimKontrolOyun").GetComponent<AnimKontrolOyun> ().oyunIcıMoveIN ();

	}

	/// <summary>
	/// The label is rewritten every frame. Level mode hides skorOBJ and skips this.
	/// </summary>
	void Update () {
		if (mod == "sonsuz" || mod == "online"){
			skorYazdirma();
		}
	}

	void skorYazdirma () {
		skorText.text = skor.ToString();
	}

	/// <summary>
	/// Builds the spawned map's platform mesh first, then reads its road type. A type that matches
	/// none of the four leaves the material's earlier color. The color is set on the assigned
	/// material itself, so every object using that material changes.
	/// </summary>
	void particleKontrol (){

		go.GetComponent<PlatformBuilder> ().platform.BuildMesh ();
		yolIsim = go.GetComponent<platformTur>().tur;

		if(yolIsim == "asphalt")
			toprakParticle.SetColor ("_EmisColor", asphalt);
		if(yolIsim == "dirt")
			toprakParticle.SetColor ("_EmisColor", grass);
		if(yolIsim == "snowy")
			toprakParticle.SetColor ("_EmisColor", snowy);
		if(yolIsim == "desert")
			toprakParticle.SetColor ("_EmisColor", sand);

	}

	/// <summary>
	/// Depends on this exact hierarchy path. If the object is not found, GetComponent on null
	/// throws.
	/// </summary>
	void objeBulma () {
		skorText =  GameObject.Find ("UI/oyunIci/skorUI/skorText/deger").GetComponent<Text>();
	}

	/// <summary>
	/// The mod read here drives Update and yuksekSkorCekme. modSecimi reads the preference again by
	/// itself.
	/// </summary>
	void prefsCekme () {

		mod = PlayerPrefs.GetString("mod");

		skor = ObscuredPrefs.GetInt("skor");
		level = PlayerPrefs.GetInt ("level");
		aracSayi = PlayerPrefs.GetInt ("kullanilanArac");

	}

	/// <summary>
	/// Branches on the saved mode. Any other mode spawns nothing and leaves go null for
	/// particleKontrol.
	/// </summary>
	void modSecimi () {

		string deger = PlayerPrefs.GetString ("mod");

		if (deger == "level") {

			// The region picks both the map array and a fixed vehicle index: toprak 0, asfalt 1,
			// kar 2, col 3. level must be a valid index into that map array.
			string bolge = PlayerPrefs.GetString ("bolge");

			if (bolge == "toprak") {
				go = Instantiate (haritalarToprak [level], spawnHarita.position, Quaternion.identity) as GameObject;
				Instantiate (araclar [0], spawnArac.position, Quaternion.Euler (0, 90, 0));
			}
			if (bolge == "asfalt") {
				go = Instantiate (haritalarAsfalt [level], spawnHarita.position, Quaternion.identity) as GameObject;
				Instantiate (araclar [1], spawnArac.position, Quaternion.Euler (0, 90, 0));
			}
			if (bolge == "kar") {
				go = Instantiate (haritalarKar [level], spawnHarita.position, Quaternion.identity) as GameObject;
				Instantiate (araclar [2], spawnArac.position, Quaternion.Euler (0, 90, 0));
			}
			if (bolge == "col") {
				go = Instantiate (haritalarCol [level], spawnHarita.position, Quaternion.identity) as GameObject;
				Instantiate (araclar [3], spawnArac.position, Quaternion.Euler (0, 90, 0));
				// Only the col region gets exponential fog. RenderSettings apply to the whole
				// scene.
				RenderSettings.fog = true;
				RenderSettings.fogColor = sisRengi;
				RenderSettings.fogMode = FogMode.Exponential;
				RenderSettings.fogDensity = 0.0075f;
			}

			// yildizSpawn looks up the finish collider of the map, so it must run after the map is
			// instantiated.
			yildizSpawn ();

			skorOBJ.SetActive (false);
			multiplayerKalanOBJ.SetActive (false);

			// The second child of levelOBJ shows level + 1, so a saved level of 4 displays as 5.
			levelDegerText = levelOBJ.transform.GetChild (1).GetComponent<Text> ();
			levelDegerText.text = "  " + (level + 1);

			try {

				GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("EVENT_ID_LEVEL_PLACEHOLDER", 1);

			}

			catch {

			}

		} else if (deger == "sonsuz") {
			// The draw repeats until it is not 3, so the random modes never get the col map. With
			// bolgeSayisi 4 the result is 0, 1 or 2.
			int harita;
			do {
				harita = Random.Range (0, bolgeSayisi);
			} while (harita == 3); //Col

			// Map variant in 0..9, since the upper bound is exclusive.
			rndSayi = Random.Range (0, 10);
			int araba = Random.Range (0, araclar.Length);

			if (harita == 0)
				go = Instantiate (haritalarToprak [rndSayi], spawnHarita.position, Quaternion.identity) as GameObject;
			if (harita == 1)
				go = Instantiate (haritalarAsfalt [rndSayi], spawnHarita.position, Quaternion.identity) as GameObject;
			if (harita == 2)
				go = Instantiate (haritalarKar [rndSayi], spawnHarita.position, Quaternion.identity) as GameObject;

			Instantiate (araclar [araba], spawnArac.position, Quaternion.Euler (0, 90, 0));

			// Stars belong to level mode. Here they are hidden, and a finish flag is placed
			// instead.
			gameObject.GetComponent <oyunKontrol> ().yildizlar.SetActive(false);

			sonsuzBitisSpawn ();

			levelOBJ.SetActive(false);
			multiplayerKalanOBJ.SetActive (false);

			try {

				GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("EVENT_ID_ENDLESS_PLACEHOLDER", 1);

			} catch {
			}

		} else if(deger == "online"){

			int harita;

			GameObject nextpeer;
			nextpeer = GameObject.Find ("nextpeerManager");
			GameObject cashPlay;
			cashPlay = GameObject.Find ("cashPlayManager");

				int araba;

				// On the seeded path, an equal seed yields equal draws, so an equal oyunID and
				// online game count give the same map, variant and vehicle.
				if (nextpeer.GetComponent<nextpeerKurulum> ().cashPlayAktif) {
					if (GameObject.Find ("cashPlayManager").GetComponent<cashPlayKurulum> ().cashPlaySecildi == true) {
						// int.Parse throws on a non-numeric id. The seed is the id plus
						// onlineToplam plus 1, so id 500 after 2 games gives 503.
						int seed = int.Parse (cashPlay.GetComponent<cashPlayKurulum> ().oyunID);
						seed = seed + PlayerPrefs.GetInt ("onlineToplam") + 1;
						// Every attempt reseeds first. A draw of 3 moves the seed on by 24 before
						// the next try.
						do {
							Random.seed = seed;
							harita = Random.Range (0, bolgeSayisi);
							if (harita == 3) {
								seed += 24;
							}
						} while (harita == 3);
						// Reseeding before each draw makes rndSayi and araba the first value of
						// the same sequence, only taken over different ranges.
						Random.seed = seed;
						rndSayi = Random.Range (0, 10);
						Random.seed = seed;
						araba = Random.Range (0, araclar.Length);

					} else {
						do {
							harita = Random.Range (0, bolgeSayisi);
						} while (harita == 3); //Col
						rndSayi = Random.Range (0, 10);
						araba = Random.Range (0, araclar.Length);
					}

				} else {
					do {
						harita = Random.Range (0, bolgeSayisi);
					} while (harita == 3); //Col
					rndSayi = Random.Range (0, 10);
					araba = Random.Range (0, araclar.Length);
				}

				if (harita == 0)
					go = Instantiate (haritalarToprak [rndSayi], spawnHarita.position, Quaternion.identity) as GameObject;
				if (harita == 1)
					go = Instantiate (haritalarAsfalt [rndSayi], spawnHarita.position, Quaternion.identity) as GameObject;
				if (harita == 2)
					go = Instantiate (haritalarKar [rndSayi], spawnHarita.position, Quaternion.identity) as GameObject;

				Instantiate (araclar [araba], spawnArac.position, Quaternion.Euler (0, 90, 0));

				gameObject.GetComponent <oyunKontrol> ().yildizlar.SetActive (false);

				sonsuzBitisSpawn ();

				levelOBJ.SetActive (false);
				pauseMenuOBJ.SetActive (false);
				tutorialButtonOBJ.SetActive (false);
			
				// Online play shows the remaining display and hides pause and tutorial.
				multiplayerKalanOBJ.SetActive (true);


			try {

				GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("EVENT_ID_ONLINE_PLACEHOLDER", 1);

			} catch {

			}

		}

	}

	/// <summary>
	/// Places six stars in three columns, stepping back on x from the finish collider. The start
	/// point is the collider plus 1.7 up and 1.5 back on z. Column 3 sits at x −3 with stars at y
	/// +1.7, +3.2 and +4.7. Column 2 sits at x −9.5 with stars at +2 and +3.5. Column 1 sits at x
	/// −14.2 with one star at +2.
	/// </summary>
	void yildizSpawn () {

		bitisOBJ = GameObject.FindWithTag ("bitisCollider");

		// FindWithTag returns null when no object has the tag, and reading transform from that
		// null then throws.
		Vector3 pos = bitisOBJ.transform.position;
		pos.y += 1.7f;
		pos.z -= 1.5f;

		for (int i = 3; i > 0; i--) {

			switch (i) {
			case 3:
				pos.x -= 3f;
				break;
			case 2:
				pos.x -= 6.5f;
				break;
			case 1:
				pos.x -= 4.7f;
				break;

			}

			for (int k = 1; k <= i; k++) {

				GameObject yildiz = Instantiate (yildiz3D, pos, Quaternion.identity) as GameObject;

				// Parented under the finish collider's parent, so the stars sit in the map's
				// hierarchy.
				yildiz.transform.parent = bitisOBJ.transform.parent;
				pos.y += 1.5f;

			}

			// After the first column, every column starts 2 above the collider rather than 1.7.
			pos.y = bitisOBJ.transform.position.y + 2;

		}

	}

	/// <summary>
	/// Places one flag 16 back on x and 2.7 up from the finish collider, under the same parent.
	/// </summary>
	void sonsuzBitisSpawn () {

		bitisOBJ = GameObject.FindWithTag ("bitisCollider");

		Vector3 pos = bitisOBJ.transform.position;
		pos.x -= 16;
		pos.y += 2.7f;

		GameObject bitis = Instantiate (bitisBayrak, pos, Quaternion.identity) as GameObject;
		bitis.transform.parent = bitisOBJ.transform.parent;

	}

}
