/*
 * Watches the car's RearWheelDrive state during a run and, once it reports success or failure,
 * plays the end sequence for the current mode ("level", "sonsuz" or "online"). That sequence
 * covers sounds, panels, stars, gold, score, ads and analytics. Start caches components, starts an
 * internet check and launches the polling coroutine bitisKontrol, plus repeating distance and star
 * updates. bitisKontrol sets the bitisKontrolBool latch so only one end coroutine is started per
 * scene. The static oyunKurucu.skor and the PlayerPrefs key onlineToplam carry online progress
 * across scene reloads until the final round reports to Nextpeer or Cashplay and loads the menu.
 * On the first "asfalt" level, a tutorial chain pauses play with Time.timeScale = 0 and resumes it
 * at 1.3.
 */
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

using GooglePlayGames;
using GooglePlayGames.BasicApi;

using UnityEngine.Advertisements;
public class oyunKontrol : MonoBehaviour {
	public GameObject levelBitisUI;
	public GameObject sonsuzBitisUI;
	public GameObject mesafeUI;
	public GameObject yildizlar;
	public GameObject mesafeText;
	public GameObject birimText;
	public GameObject basarili;
	public GameObject basarisiz;
	public GameObject arkaPanel;
	public GameObject sonrakiButon;
	public GameObject yildizlarBitis;
	public GameObject oyunIciUI;
	public GameObject mesafePanelOBJ;
	public GameObject videoluReklamOBJ;
	public GameObject reklamBeklemeOBJ;
	RearWheelDrive arabaScript;
	/// <summary>
	/// Set to true by both score methods once a round's score has been applied.
	/// </summary>
	bool skorCekildi;
	/// <summary>
	/// Latch for bitisKontrol: once an end coroutine has been started, later polling passes start
	/// no other.
	/// </summary>
	public bool bitisKontrolBool;
	string modIsmı;
	string eventCategory;
	GameObject anaMenuObje;
	oyunKurucu kurucum;
	public Sprite bosYildiz;
	public Sprite doluYildiz;
	int yildizSayi;
	public Text bitisDurum;
	public Text bitisMesafe;
	public Text verilecekAltinText;
	public Text kazanilanSkorDeger;
	public Text multiplayerKalanText;
	/// <summary>
	/// Gold rewards per star tier: index 1 is paid when the saved record for the level is below
	/// that tier, and index 0 is paid when the record already reaches it.
	/// </summary>
	public int[] yildiz3Altin;
	public int[] yildiz2Altin;
	public int[] yildiz1Altin;
	/// <summary>
	/// Star distance windows: a tier applies when mesafe is strictly between index 0 (lower) and
	/// index 1 (upper).
	/// </summary>
	public float[] yildiz3aralik;
	public float[] yildiz2aralik;
	public float[] yildiz1aralik;
	/// <summary>
	/// Success window for sonsuz and online runs: mesafe must be below index 0 and above index 1,
	/// so index 0 is the upper bound.
	/// </summary>
	public float[] sonsuzAralik; 
	public AudioClip sonsuzBitisClip;
	public AudioClip levelBitisClip;
	public AudioClip basarisizClip;
	private	AudioSource sesKaynagi;
	/// <summary>
	/// Stays false until internetKontrol's request finishes without error, so an end screen reached
	/// earlier treats the device as offline.
	/// </summary>
	public bool internetDurumu;
	public smoothFollow2D jsScript;
	int birimPrefs;
	GameObject oyunGelen;
	int dilPrefs;
	int sesPrefs;
	GoogleAnalyticsV3 googleAnalytics;
	/// <summary>
	/// Makes finishEvent send its analytics events at most once per scene.
	/// </summary>
	bool eventGonderildi;
	/// <summary>
	/// Marks the device online when a fixed web page loads without error; until then internetDurumu
	/// keeps its default of false.
	/// </summary>
	public IEnumerator internetKontrol(){
		WWW internet =  new WWW("http://www.bing.com");
		yield return internet;
		if (internet.error != null) {
			internetDurumu = false;
		}else{
			internetDurumu = true;
		}



		
	}
	/// <summary>
	/// Makes the 4-second delay before the first tutorial check happen only once, even though
	/// tutorialKontrol restarts itself.
	/// </summary>
	bool tutorialBekleme;
	/// <summary>
	/// tutorialK1 to tutorialK3 record which tutorial steps the player has dismissed, so
	/// tutorialKontrol does not show them again.
	/// </summary>
	bool tutorialK1;
	bool tutorialK2;
	bool tutorialK3;
	public GameObject tutorial1OBJ;
	public GameObject tutorial2OBJ;
	public GameObject tutorial3OBJ;
	public GameObject tutorialYanlisObj;
	public GameObject tutorialBitisOBJ;
	public GameObject tutorialErkenOBJ;
	public GameObject tutorialGecOBJ;
	public GameObject tutorialfrenButonObj;
	public GameObject[] cashPlayVersionOBJ;
	public GameObject[] googlePlayVersionOBJ;
	public GameObject[] colHaritaFrenMesafesiOBJ;
	/// <summary>
	/// Index into colHaritaFrenMesafesiOBJ; Random.Range(0, 2) with ints yields only 0 or 1.
	/// </summary>
	int rndFrenSayi;
	/// <summary>
	/// Must run before bitisKontrol starts, because it fills modIsmı and arabaScript, which that
	/// coroutine reads.
	/// </summary>
	void objeErisimleri(){
		
		// If no "GAv3" object exists, the thrown exception is swallowed and googleAnalytics stays
		// null.
		try {
			googleAnalytics = GameObject.Find ("GAv3").GetComponent<GoogleAnalyticsV3> ();
		} catch {
			
		}
		jsScript = Camera.main.GetComponent<Camera> ().GetComponent<smoothFollow2D>();
		sesKaynagi = GetComponent<AudioSource> ();
		kurucum = GetComponent<oyunKurucu>();
		modIsmı = GetComponent<oyunKurucu> ().mod;
		arabaScript = GameObject.FindGameObjectWithTag("arac").GetComponent<RearWheelDrive>();
	}
	void Awake() {
		// Every analytics category and debug line is prefixed with this value, so an empty string
		// leaves category names such as "InGame/level" unchanged.
		eventCategory = null;
		eventCategory = string.Empty;
	}
	void Start () {
		// Shows the current online round: a stored onlineToplam of 2 displays "3/5".
		multiplayerKalanText.text = (PlayerPrefs.GetInt ("onlineToplam") + 1).ToString () + "/5";
		StartCoroutine (internetKontrol ());
		videoluReklamAl();
		objeErisimleri ();
		yildizSayi = 0;
		skorCekildi = false;
		bitisKontrolBool = false;
		// Polls every 0.2 s for the car's success or failure flags and passes the mode read by
		// objeErisimleri.
		StartCoroutine (bitisKontrol(modIsmı));
		InvokeRepeating ("mesafeYazdirma", 0.1f, 0.1f);
		InvokeRepeating ("yildizKontrol", 0.05f, 0.05f);
		if (PlayerPrefs.GetString ("mod") == "level" && PlayerPrefs.GetString ("bolge") == "col") {
			
		
			// Keeps trying every 0.1 s until the camera has a target, then shows one of two
			// panels; the panel's button cancels this repeat.
			InvokeRepeating ("colHaritaRandomFrenMesafesi", 0.1f, 0.1f);
		}
		// The tutorial runs only on the first "asfalt" level in level mode, that is, level index
		// 0.
		if (PlayerPrefs.GetString("mod")=="level" && PlayerPrefs.GetString("bolge")=="asfalt" && PlayerPrefs.GetInt("level")==0) {
			StartCoroutine (tutorialKontrol ());
		}
	}
	

	void geriTusKontrol(){
		// Handles only the Android back key, which Unity maps to KeyCode.Escape.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) {
			// The pause menu is not opened in online mode or while the success panel or the
			// ad-waiting panel is showing.
			if (modIsmı != "online" && !basarili.active && !reklamBeklemeOBJ.active) {
				levelBitisUI.transform.parent.GetComponent<bitisButonlar> ().pauseBasildi ();
			
			}
			return;
		}
	}

	void OnApplicationQuit(){



		// When a Cashplay match is active and selected, quitting forfeits it; an online game
		// without Cashplay goes back to the menu.
		GameObject nextpeer = GameObject.Find ("nextpeerManager");
		if (nextpeer.GetComponent<nextpeerKurulum> ().cashPlayAktif) {
			if (GameObject.Find ("cashPlayManager").GetComponent<cashPlayKurulum> ().cashPlaySecildi) {
				Cashplay.Client.ForfeitGame ();
				
			} 
		}

		if (modIsmı == "online" && !nextpeer.GetComponent<nextpeerKurulum> ().cashPlayAktif) {
			Application.LoadLevel ("menu");
		} 
	}
	void OnApplicationPause(bool durdu){
		// Acts only when the app goes into the background; resuming (durdu false) does nothing.
		if (!durdu)
			return;
		GameObject nextpeer = GameObject.Find ("nextpeerManager");
		if (nextpeer.GetComponent<nextpeerKurulum> ().cashPlayAktif) {
			if (GameObject.Find ("cashPlayManager").GetComponent<cashPlayKurulum> ().cashPlaySecildi) {
				Cashplay.Client.ForfeitGame ();

			} 
		}

		if (modIsmı == "online" && !nextpeer.GetComponent<nextpeerKurulum> ().cashPlayAktif) {
			Application.LoadLevel ("menu");
		} 

	}
	void videoluReklamAl(){
		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		} else {
		}
	}
	void Update () {
		// When time is frozen by end screens, tutorials or the pause menu, the back key is
		// ignored.
		if (Time.timeScale != 0) {
			geriTusKontrol ();

		}
	}
	void mesafeYazdirma(){
		// Re-reads the unit every 0.1 s, so a settings change shows at once; values other than 0
		// or 1 leave the labels as they are.
		birimPrefs = PlayerPrefs.GetInt ("birim");
		if (birimPrefs == 0) {
			birimText.GetComponent<Text> ().text = "M";
			mesafeText.GetComponent<Text>().text = arabaScript.mesafe.ToString ("#0.##");

		} else if (birimPrefs == 1) {
			birimText.GetComponent<Text> ().text = "FT";
			// Converts metres to feet, for example 3.5 m gives 11.48294, shown as "11.48" by the
			// "#0.##" format.
			mesafeText.GetComponent<Text>().text = (arabaScript.mesafe * 3.28084f).ToString ("#0.##");
		}
	}
	private IEnumerator bitisKontrol(string secilenMod){
		if (bitisKontrolBool) {

		}
		// This wait sets the polling interval; the sound and language preferences below are
		// re-read on each pass and are then used by the end coroutines.
		yield return new WaitForSeconds (.2f);
		sesPrefs = PlayerPrefs.GetInt ("ses");
		dilPrefs = PlayerPrefs.GetInt ("dil");
		if ((secilenMod == "sonsuz" || secilenMod == "online") ) {

			if (!bitisKontrolBool) {
				
				// In one pass, the failure check comes before the success check, and each check
				// sets the latch after starting its coroutine.
				if (secilenMod == "online") {
					if (arabaScript.bitisBasarisiz) {
						StartCoroutine (onlineBitisBasarisiz (secilenMod));
					
						bitisKontrolBool = true;
					

					}

					if (arabaScript.bitisBasarili) {
						
						StartCoroutine(onlineBitisBasarili (secilenMod));
		
						bitisKontrolBool = true;
					}
				}	

				if (secilenMod == "sonsuz") {

					if (arabaScript.bitisBasarisiz) {
						StartCoroutine (sonsuzBitisBasarisiz (secilenMod));
						bitisKontrolBool = true;


					}

					if (arabaScript.bitisBasarili) {
						StartCoroutine (sonsuzBitisBasarili (secilenMod));

						bitisKontrolBool = true;
					}
				}



			}
				

		}
		if (secilenMod == "level") {
			if (!bitisKontrolBool) {
				if (arabaScript.bitisBasarisiz) {
					StartCoroutine (levelBitisBasarisiz (secilenMod));
					bitisKontrolBool = true;
				}

				if (arabaScript.bitisBasarili) {
					StartCoroutine (levelBitisBasarili (secilenMod));
					bitisKontrolBool = true;
				}

			}
		}

		// Restarts itself, so checking continues for the whole scene; WaitForSeconds uses scaled
		// time, so polling halts while Time.timeScale is 0.
		StartCoroutine(bitisKontrol (secilenMod));
	}
	private IEnumerator onlineBitisBasarisiz(string suankiMod){
		if(sesPrefs == 1 ){
			sesKaynagi.clip = basarisizClip;
			sesKaynagi.Play ();
		}
		// onlineToplam counts finished rounds from 0; a stored 4 means this is the fifth and final
		// round, so the match total is reported and the counter resets.
		if (PlayerPrefs.GetInt ("onlineToplam") >= 4) {

			skorCekmeOnlineBasarisiz ();

			kurucum.yuksekSkorCekme ();
			GameObject nextpeer = GameObject.Find ("nextpeerManager");
			oyunGelen = GameObject.Find ("menuGidecek");
			oyunGelen.GetComponent<oyunMenuAyarlamalari> ().oyunOnline = true;
			oyunIciUI.SetActive (false);
			arkaPanel.SetActive (true);
			basarisiz.SetActive (true);
			GameObject.Find ("AnimKontrolOyun").GetComponent<AnimKontrolOyun> ().basariliCalis ();
			// Lets the failure panel and animation play for 2 scaled seconds before time is frozen
			// and the result is sent.
			yield return new WaitForSeconds (2f);
			Time.timeScale = 0;


			if (nextpeer.GetComponent<nextpeerKurulum> ().cashPlayAktif) {
			
				if (GameObject.Find ("cashPlayManager").GetComponent<cashPlayKurulum> ().cashPlaySecildi) {
					// With Cashplay selected, the final total goes to Cashplay; otherwise Nextpeer
					// receives it through bolumGecis.
					GameObject.Find ("cashPlayManager").GetComponent<cashPlayKurulum> ().oyunBitis (oyunKurucu.skor);
				} else {
					nextpeer.GetComponent<nextpeerKurulum>().bolumGecis (oyunKurucu.skor);
				}
			} else {
				nextpeer.GetComponent<nextpeerKurulum> ().bolumGecis (oyunKurucu.skor);
			}
			// Clearing the counter makes the next online match start again at round 1 of 5.
			PlayerPrefs.SetInt ("onlineToplam", 0);
			finishEvent ();
			Application.LoadLevel ("menu");
		} else {
			GameObject nextpeer = GameObject.Find ("nextpeerManager");
			oyunIciUI.SetActive (false);
			arkaPanel.SetActive (true);
			basarisiz.SetActive (true);
			GameObject.Find ("AnimKontrolOyun").GetComponent<AnimKontrolOyun> ().basariliCalis ();

			skorCekmeOnlineBasarisiz ();
				
			if (nextpeer.GetComponent<nextpeerKurulum> ().cashPlayAktif) {
				
				// Non-final rounds with Cashplay selected report nothing; only the final round
				// sends the total.
				if (GameObject.Find ("cashPlayManager").GetComponent<cashPlayKurulum> ().cashPlaySecildi) {
					
				} else {
					// Sends the running total after each non-final round, cast to uint as the
					// tournament API requires.
					Nextpeer.ReportScoreForCurrentTournament ((uint)oyunKurucu.skor);
				}
			} else {
				Nextpeer.ReportScoreForCurrentTournament ((uint)oyunKurucu.skor);
			}

			// Reloads the scene for the next round; the static oyunKurucu.skor keeps the running
			// total across the reload.
			Invoke ("sonrakiLevel", 1.5f);
		}

	}
	private IEnumerator onlineBitisBasarili(string suankiMod){
		// A reported success counts only if the distance falls inside sonsuzAralik; outside that
		// window, this branch is handled exactly like the failure coroutine.
		if (arabaScript.mesafe < sonsuzAralik [0] && arabaScript.mesafe > sonsuzAralik [1]) {
			if (sesPrefs == 1) {
				sesKaynagi.clip = sonsuzBitisClip;
				sesKaynagi.Play ();
			}

			if (PlayerPrefs.GetInt ("onlineToplam") >= 4) {

				// Adds this round's points and increments onlineToplam before the counter is reset
				// below.
				skorCekme (suankiMod);
				kurucum.yuksekSkorCekme ();
				GameObject nextpeer = GameObject.Find ("nextpeerManager");
				oyunGelen = GameObject.Find ("menuGidecek");
				oyunGelen.GetComponent<oyunMenuAyarlamalari> ().oyunOnline = true;
				oyunIciUI.SetActive (false);
				arkaPanel.SetActive (true);
				basarili.SetActive (true);
				GameObject.Find ("AnimKontrolOyun").GetComponent<AnimKontrolOyun> ().basariliCalis ();
				yield return new WaitForSeconds (2f);
				Time.timeScale = 0;
			


				if (nextpeer.GetComponent<nextpeerKurulum> ().cashPlayAktif) {
					
					if (GameObject.Find ("cashPlayManager").GetComponent<cashPlayKurulum> ().cashPlaySecildi) {
						GameObject.Find ("cashPlayManager").GetComponent<cashPlayKurulum> ().oyunBitis (oyunKurucu.skor);
					} else {
						nextpeer.GetComponent<nextpeerKurulum>().bolumGecis (oyunKurucu.skor);
					}
				} else {
					nextpeer.GetComponent<nextpeerKurulum> ().bolumGecis (oyunKurucu.skor);
				}

				PlayerPrefs.SetInt ("onlineToplam", 0);
				finishEvent ();
				Application.LoadLevel ("menu");
			} else {

				oyunIciUI.SetActive (false);
				arkaPanel.SetActive (true);
				basarili.SetActive (true);
				GameObject nextpeer = GameObject.Find ("nextpeerManager");
				GameObject.Find ("AnimKontrolOyun").GetComponent<AnimKontrolOyun> ().basariliCalis ();

				skorCekme (suankiMod);

				if (nextpeer.GetComponent<nextpeerKurulum> ().cashPlayAktif) {
					
					if (GameObject.Find ("cashPlayManager").GetComponent<cashPlayKurulum> ().cashPlaySecildi) {

					} else {
							Nextpeer.ReportScoreForCurrentTournament ((uint)oyunKurucu.skor);
					}
				} else {
					Nextpeer.ReportScoreForCurrentTournament ((uint)oyunKurucu.skor);
				}
			

				Invoke ("sonrakiLevel", 1.5f);
			}
		} else {
			if (sesPrefs == 1) {
				sesKaynagi.clip = basarisizClip;
				sesKaynagi.Play ();
			}

			if (PlayerPrefs.GetInt ("onlineToplam") >= 4) {
				
				skorCekmeOnlineBasarisiz ();

				kurucum.yuksekSkorCekme ();
				GameObject nextpeer = GameObject.Find ("nextpeerManager");
				oyunGelen = GameObject.Find ("menuGidecek");
				oyunGelen.GetComponent<oyunMenuAyarlamalari> ().oyunOnline = true;
				oyunIciUI.SetActive (false);
				arkaPanel.SetActive (true);
				basarisiz.SetActive (true);
				GameObject.Find ("AnimKontrolOyun").GetComponent<AnimKontrolOyun> ().basariliCalis ();
				yield return new WaitForSeconds (2f);
				Time.timeScale = 0;


				if (nextpeer.GetComponent<nextpeerKurulum> ().cashPlayAktif) {

					if (GameObject.Find ("cashPlayManager").GetComponent<cashPlayKurulum> ().cashPlaySecildi) {
						GameObject.Find ("cashPlayManager").GetComponent<cashPlayKurulum> ().oyunBitis (oyunKurucu.skor);
					} else {
						nextpeer.GetComponent<nextpeerKurulum>().bolumGecis (oyunKurucu.skor);
					}
				} else {
					nextpeer.GetComponent<nextpeerKurulum> ().bolumGecis (oyunKurucu.skor);
				}

				PlayerPrefs.SetInt ("onlineToplam", 0);
				finishEvent ();
				Application.LoadLevel ("menu");
			} else {
				
				oyunIciUI.SetActive (false);
				arkaPanel.SetActive (true);
				basarisiz.SetActive (true);
				GameObject nextpeer = GameObject.Find ("nextpeerManager");
				GameObject.Find ("AnimKontrolOyun").GetComponent<AnimKontrolOyun> ().basariliCalis ();
				skorCekmeOnlineBasarisiz ();		

				if (nextpeer.GetComponent<nextpeerKurulum> ().cashPlayAktif) {
					
					if (GameObject.Find ("cashPlayManager").GetComponent<cashPlayKurulum> ().cashPlaySecildi) {

					} else {
						Nextpeer.ReportScoreForCurrentTournament ((uint)oyunKurucu.skor);
					}
				} else {
					Nextpeer.ReportScoreForCurrentTournament((uint)oyunKurucu.skor);
				}
				Invoke ("sonrakiLevel", 1.5f);
			}
		}

	
	}
	private IEnumerator sonsuzBitisBasarisiz(string suankiMod){

		// May show the rewarded video offer or record the finish event, depending on the build
		// type, the videoluReklam preference and the internet check.
		gameVersionUnityAds ();
		if(sesPrefs == 1 ){
			sesKaynagi.clip = basarisizClip;
			sesKaynagi.Play ();
		}
		oyunIciUI.SetActive (false);
		arkaPanel.SetActive (true);
		sonsuzBitisUI.SetActive (true);
		gameVersionControl ();
		GameObject.Find ("AnimKontrolOyun").GetComponent<AnimKontrolOyun> ().bitisMenuSonsuzMoveIN ();
		kurucum.yuksekSkorCekme ();
		Time.timeScale = 0;
		// The car's engine audio is muted so it does not keep playing under the frozen end screen.
		arabaScript.gameObject.GetComponent<AudioSource> ().mute = true;

		yield return null;
	}


	private IEnumerator sonsuzBitisBasarili(string suankiMod){

		// An endless run continues only while the distance is inside sonsuzAralik; a success flag
		// outside the window ends the run like a failure.
		if (arabaScript.mesafe < sonsuzAralik[0] && arabaScript.mesafe > sonsuzAralik[1]) {
			if (sesPrefs == 1) {
				sesKaynagi.clip = sonsuzBitisClip;
				sesKaynagi.Play ();
			}
			oyunIciUI.SetActive (false);
			arkaPanel.SetActive (true);
			basarili.SetActive (true);
			GameObject.Find ("AnimKontrolOyun").GetComponent<AnimKontrolOyun> ().basariliCalis ();
			// Adds the points, then reloads the scene after 1.5 s so the run goes on with the
			// accumulated static score; time is not frozen on this path.
			skorCekme (suankiMod);
			Invoke ("sonrakiLevel", 1.5f);
			arabaScript.gameObject.GetComponent<AudioSource> ().mute = true;
		} else {
			gameVersionUnityAds ();
			if(sesPrefs == 1 ){
				sesKaynagi.clip = basarisizClip;
				sesKaynagi.Play ();
			}
			oyunIciUI.SetActive (false);
			arkaPanel.SetActive (true);
			sonsuzBitisUI.SetActive (true);
			gameVersionControl ();
			GameObject.Find ("AnimKontrolOyun").GetComponent<AnimKontrolOyun> ().bitisMenuSonsuzMoveIN ();
			kurucum.yuksekSkorCekme ();
			Time.timeScale = 0;
			arabaScript.gameObject.GetComponent<AudioSource> ().mute = true;
		}



		yield return null;
	}

	private IEnumerator levelBitisBasarisiz(string suankiMod){
		
		// The hint is shown while the tutorialGec counter is below 3; freezing time also holds the
		// scaled wait below until tutorialGecBasildi resumes at 1.3.
		if (PlayerPrefs.GetInt ("tutorialGec") < 3) {
			tutorialGecOBJ.SetActive (true);
			Time.timeScale = 0;
		}
		yield return new WaitForSeconds (.01f);
		// When an interstitial is loaded and the counter is one short of maxSayi, the increment
		// that reaches maxSayi happens behind a 2-second waiting panel; in every other case the
		// counter is simply incremented.
		if (GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().reklamObjesi.IsLoaded ()) {
			if (GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().maxSayi - GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().toplamReklam == 1) {
				arkaPanel.SetActive (true);
				reklamBeklemeOBJ.SetActive (true);
				yield return new WaitForSeconds (1f);
				GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().toplamReklam += 1;
				yield return new WaitForSeconds (1f);
				arkaPanel.SetActive (false);
				reklamBeklemeOBJ.SetActive (false);
			} else {
				GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().toplamReklam += 1;
			}
		} else {
			GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().toplamReklam += 1;
		}

		if(sesPrefs == 1 ){
			sesKaynagi.clip = basarisizClip;
			sesKaynagi.Play ();
		}
		oyunIciUI.SetActive (false);
		arkaPanel.SetActive (true);
		levelBitisUI.SetActive (true);
		gameVersionControl ();
		GameObject.Find ("AnimKontrolOyun").GetComponent<AnimKontrolOyun> ().bitisMenuLevelMoveIN ();
		if (dilPrefs == 0) {
			bitisDurum.text = "Stage Failed !";
		}
		if (dilPrefs == 1) {
			bitisDurum.text = "Asama Basarisiz !";
		}
		mesafePanelOBJ.SetActive (false);

		bitisMesafe.gameObject.SetActive (false);
		sonrakiButon.SetActive (false);
		kurucum.yuksekSkorCekme ();
		verilecekAltinText.text = "0";
		Time.timeScale = 0;
		arabaScript.gameObject.GetComponent<AudioSource> ().mute = true;
		// Builds the label of the level analytics event with a 1-based level number and 0 stars,
		// for example "asfalt /Level 3 / Star : 0".
		string levelEventName = PlayerPrefs.GetString ("bolge") + " /Level " + (PlayerPrefs.GetInt ("level") + 1) + " / Star : " + 0;
		Debug.Log (eventCategory +levelEventName);
		googleAnalytics.LogEvent (eventCategory+"InGame/level", levelEventName,string.Empty,1);
	}

	private IEnumerator levelBitisBasarili(string suankiMod){
		// The star count comes from yildizKontrol; a finish with zero stars is shown as a failure
		// even though the car reported success.
		if (yildizSayi != 0) {
			
			// Each starred finish raises both counters, so after enough wins the early and late
			// hints stop appearing.
			int tutorialErken = PlayerPrefs.GetInt ("tutorialErken");
			PlayerPrefs.SetInt ("tutorialErken",tutorialErken+=1);
			int tutorialGec = PlayerPrefs.GetInt ("tutorialGec");
			PlayerPrefs.SetInt ("tutorialGec",tutorialGec+=1);


			if (GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().reklamObjesi.IsLoaded ()) {
				if (GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().maxSayi - GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().toplamReklam == 1) {
					arkaPanel.SetActive (true);
					reklamBeklemeOBJ.SetActive (true);
					yield return new WaitForSeconds (1f);
					GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().toplamReklam += 1;
					yield return new WaitForSeconds (1f);
					arkaPanel.SetActive (false);
					reklamBeklemeOBJ.SetActive (false);
				} else {
					GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().toplamReklam += 1;
				}
			} else {
				GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().toplamReklam += 1;
			}
			if (sesPrefs == 1) {
				sesKaynagi.clip = levelBitisClip;
				sesKaynagi.Play ();
			}
			if (dilPrefs == 0) {
				bitisDurum.text = "Stage Complete !";
			}
			if (dilPrefs == 1) {
				bitisDurum.text = "Asama Basarili !";
			}

			bitisMesafe.gameObject.SetActive (true);

			// Uses birimPrefs and the unit label last set by mesafeYazdirma, so the end distance
			// matches the in-game display.
			bitisMesafe.text = (birimPrefs == 1 ? arabaScript.mesafe * 3.28084f : arabaScript.mesafe).ToString ("#0.##") +"  "+ birimText.GetComponent<Text> ().text;
			oyunIciUI.SetActive (false);
			arkaPanel.SetActive (true);

			levelBitisUI.SetActive (true);
			gameVersionControl ();

			GameObject.Find ("AnimKontrolOyun").GetComponent<AnimKontrolOyun> ().bitisMenuLevelMoveIN ();


			// Saves the star record and pays gold before time is frozen.
			levelBitisi ();
			Time.timeScale = 0;
			arabaScript.gameObject.GetComponent<AudioSource> ().mute = true;
		} else {

			// Shows the early-stop hint while its counter is below 3, and holds the rest of this
			// branch until tutorialErkenBasildi resumes play.
			if (PlayerPrefs.GetInt ("tutorialErken") < 3) {
				tutorialErkenOBJ.SetActive (true);
				Time.timeScale = 0;
			}
			yield return new WaitForSeconds (.01f);
			if (GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().reklamObjesi.IsLoaded ()) {
				if (GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().maxSayi - GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().toplamReklam == 1) {
					arkaPanel.SetActive (true);
					reklamBeklemeOBJ.SetActive (true);
					yield return new WaitForSeconds (1f);
					GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().toplamReklam += 1;
					yield return new WaitForSeconds (1f);
					arkaPanel.SetActive (false);
					reklamBeklemeOBJ.SetActive (false);
				} else {
					GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().toplamReklam += 1;
				}
			} else {
				GameObject.Find ("reklam").GetComponent<reklamTamEkran> ().toplamReklam += 1;
			}

			if (sesPrefs == 1) {
				sesKaynagi.clip = basarisizClip;
				sesKaynagi.Play ();
			}
			if (dilPrefs == 0) {
				bitisDurum.text = "Stage Failed !";
			}
			if (dilPrefs == 1) {
				bitisDurum.text = "Asama Basarisiz !";
			}
			mesafePanelOBJ.SetActive (false);

			bitisMesafe.gameObject.SetActive (false);

			oyunIciUI.SetActive (false);
			arkaPanel.SetActive (true);
		
			levelBitisUI.SetActive (true);
			gameVersionControl ();

			GameObject.Find ("AnimKontrolOyun").GetComponent<AnimKontrolOyun> ().bitisMenuLevelMoveIN ();
			sonrakiButon.SetActive (false);
			kurucum.yuksekSkorCekme ();
			verilecekAltinText.text = "0";
			Time.timeScale = 0;
			arabaScript.gameObject.GetComponent<AudioSource> ().mute = true;
			string levelEventName = PlayerPrefs.GetString ("bolge") + " /Level " + (PlayerPrefs.GetInt ("level") + 1) + " / Star : " + 0;
			Debug.Log (eventCategory + levelEventName);
			googleAnalytics.LogEvent (eventCategory+"InGame/level", levelEventName,string.Empty,1);

		}
		// Fills as many end-screen stars as yildizSayi; on the zero-star path, no star is filled.
		for (int i = 0; i < yildizSayi; i++) {
			
			yildizlarBitis.transform.GetChild(i).GetComponent<Image>().sprite = doluYildiz;
		}
	}

	void sonrakiLevel(){
		Application.LoadLevel (Application.loadedLevel);

	}
	void skorCekme(string suanMod){
		// Fewer metres give more points: mesafe 2 gives 10 + (90 − 18) = 82, and mesafe 0 gives
		// the maximum of 100.
		ObscuredFloat KazanilanSkor = 10 + (90 - arabaScript.mesafe * 9);
		kazanilanSkorDeger.text = Mathf.RoundToInt (KazanilanSkor).ToString ();
		oyunKurucu.skor += Mathf.RoundToInt (KazanilanSkor);
		// Stores the running total through ObscuredPrefs so that the saved value is kept obscured.
		ObscuredPrefs.SetInt("skor",oyunKurucu.skor);

		if (suanMod == "online") {
			int onlineToplam = PlayerPrefs.GetInt ("onlineToplam");
			onlineToplam +=1;
			PlayerPrefs.SetInt ("onlineToplam",onlineToplam);

		}
		skorCekildi = true;
	}
	/// <summary>
	/// Counts a failed online round: 0 points, the total is saved unchanged, and the round counter
	/// still advances.
	/// </summary>
	void skorCekmeOnlineBasarisiz(){
		kazanilanSkorDeger.text = 0.ToString ();
		oyunKurucu.skor += 0;
		ObscuredPrefs.SetInt("skor",oyunKurucu.skor);
		int onlineToplam = PlayerPrefs.GetInt ("onlineToplam");
		onlineToplam +=1;
		PlayerPrefs.SetInt ("onlineToplam",onlineToplam);
		skorCekildi = true;
	}
	public void levelBitisi(){
		string bolgeBilgisi = PlayerPrefs.GetString ("bolge");
		// Per-level key of the best star count, built from the region, the level index and the
		// word "yildiz".
		ObscuredString prefsDegeri =  bolgeBilgisi+ "level" + kurucum.level + "yildiz";
		ObscuredInt level3Deger = 0;
		ObscuredInt level1Deger = 0;
		// The balance is read once, so each tier below sets gold as this starting value plus its
		// own reward; a later matching tier replaces an earlier one rather than adding to it.
		ObscuredInt paraDeger = ObscuredPrefs.GetInt ("Altin");
		// Tiers are checked from 3 down to 1 and then the over-9 case; when ranges overlap, the
		// last match wins. level3Deger is the stored best and level1Deger is this run's stars.
		if (arabaScript.mesafe > yildiz3aralik[0] && arabaScript.mesafe <yildiz3aralik[1]) {

			// A record below 3 means 3 stars are reached for the first time: the higher reward
			// yildiz3Altin[1] is paid and the record is raised to 3.
			if (ObscuredPrefs.GetInt (prefsDegeri) < 3) {

				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID", 100.0f, (bool success) => {
				});


				level3Deger = 3;
				ObscuredPrefs.SetInt ("Altin", paraDeger + yildiz3Altin [1]);
				verilecekAltinText.text = yildiz3Altin [1].ToString ();
			} else { 
			
				level3Deger = ObscuredPrefs.GetInt (prefsDegeri);
				ObscuredPrefs.SetInt ("Altin", paraDeger + yildiz3Altin [0]);
				verilecekAltinText.text = yildiz3Altin [0].ToString ();

			}
			level1Deger = 3;
		}

		if (arabaScript.mesafe > yildiz2aralik[0] && arabaScript.mesafe <yildiz2aralik[1]) {
			if (ObscuredPrefs.GetInt (prefsDegeri) < 2) {
				level3Deger = 2;
				ObscuredPrefs.SetInt ("Altin", paraDeger + yildiz2Altin [1]);
				verilecekAltinText.text = yildiz2Altin [1].ToString ();
			} else {
				level3Deger = ObscuredPrefs.GetInt (prefsDegeri);
				ObscuredPrefs.SetInt ("Altin", paraDeger + yildiz2Altin [0]);
				verilecekAltinText.text = yildiz2Altin [0].ToString ();
			}
			level1Deger = 2;
		}

		if (arabaScript.mesafe > yildiz1aralik[0] && arabaScript.mesafe < yildiz1aralik[1]) {
			if (ObscuredPrefs.GetInt (prefsDegeri) < 1) {
				level3Deger = 1;
				ObscuredPrefs.SetInt ("Altin", paraDeger + yildiz1Altin [1]);
				verilecekAltinText.text = yildiz1Altin [1].ToString ();
			} else {
				level3Deger = ObscuredPrefs.GetInt (prefsDegeri);
				ObscuredPrefs.SetInt ("Altin", paraDeger + yildiz1Altin [0]);
				verilecekAltinText.text = yildiz1Altin [0].ToString ();
			} 
			level1Deger = 1;
		}
		// Any distance above 9 gives this run zero stars and shows "0" gold, but it keeps the
		// existing record.
		if (arabaScript.mesafe > 9) {
			if (ObscuredPrefs.GetInt (prefsDegeri) == 0) {
				level3Deger = 0;
				verilecekAltinText.text = "0";
			} else {
				level3Deger = ObscuredPrefs.GetInt (prefsDegeri);
				verilecekAltinText.text = "0";
			}
			level1Deger = 0;
		}

		// Writes the best star count back; on a repeat play this is the value read earlier, so the
		// record never goes down through a matched tier.
		ObscuredPrefs.SetInt (prefsDegeri,level3Deger);

		googleAnalytics.LogEvent (eventCategory+"InGame/Total","Game Finished",string.Empty,1);
		// For example, "col" at level index 4 with 2 stars gives "col /Level 5 / Star : 2".
		string levelEventName = PlayerPrefs.GetString ("bolge") + " /Level " + (PlayerPrefs.GetInt ("level") + 1 ) + " / Star : " + level1Deger;
		Debug.Log (levelEventName);
		googleAnalytics.LogEvent (eventCategory+"InGame/level", levelEventName,string.Empty,1);
		
	}
	void yildizKontrol(){
		// Runs every 0.05 s; while the car has not hit a failure trigger, the star count follows
		// the current distance.
		if (!arabaScript.basarisizDegdi) {

			if (arabaScript.mesafe > yildiz3aralik [0] && arabaScript.mesafe < yildiz3aralik [1]) {
				// Reaching 3 stars on the tutorial level starts the closing tutorial screen.
				if (PlayerPrefs.GetString ("mod") == "level" && PlayerPrefs.GetString ("bolge")=="asfalt" && PlayerPrefs.GetInt ("level") == 0) {
					StartCoroutine (tutorialBitis ());
				}
				
				yildizSayi = 3;
			}
			if (arabaScript.mesafe > yildiz2aralik [0] && arabaScript.mesafe < yildiz2aralik [1]) {
				yildizSayi = 2;
			}
			if (arabaScript.mesafe > yildiz1aralik [0] && arabaScript.mesafe < yildiz1aralik [1]) {
				yildizSayi = 1;
			}
			// Beyond the upper edge of the one-star window, the count drops to 0.
			if (arabaScript.mesafe > yildiz1aralik [1]) {
				yildizSayi = 0;
			}

			// Fills only the first yildizSayi star images; this loop does not clear the images
			// again.
			for (int i = 0; i < yildizSayi; i++) {
				yildizlar.transform.GetChild (i).GetComponent<Image> ().sprite = doluYildiz;
			}
		
		} else {

			// After a failure hit, the distance UI is hidden and all three stars are emptied,
			// except when both bitisCollider2 and bitisBasarisiz2 are set.
			if (arabaScript.bitisCollider2  && arabaScript.bitisBasarisiz2 ) {
			} else {
				mesafeUI.SetActive (false);

				for (int j = 0; j < 3; j++) {
					yildizlar.transform.GetChild (j).GetComponent<Image> ().sprite = bosYildiz;
				}
			}
		}

	}
	public void tutorial1Basildi(){
		Debug.Log ("tutorial1Basildi");
		tutorialK1 = true;
		tutorial1OBJ.SetActive (false);
		// Resumes play at 1.3, the speed every resume in this class uses.
		Time.timeScale = 1.3f;
	}
	public void tutorial2Basildi(){
		tutorialK2 = true;
		tutorial2OBJ.SetActive (false);
		Time.timeScale = 1.3f;
		// Turns the brake button's EventTrigger back on after 1.5 scaled seconds; tutorialKontrol
		// turned it off when the step was shown.
		Invoke ("frenAktifEt",1.5f);

	}
	public void tutorial3Basildi(){
		tutorialK3 = true;
		tutorial3OBJ.SetActive (false);
		// Applies the brake for the player as this step is dismissed.
		arabaScript.frenBasildi ();

		Time.timeScale = 1.3f;
	}
	public void tutorialErkenBasildi(){
		tutorialErkenOBJ.SetActive (false);
		int tutorialSayisi = PlayerPrefs.GetInt ("tutorialErken");
		PlayerPrefs.SetInt ("tutorialErken", tutorialSayisi + 1);
		Time.timeScale = 1.3f;
	}
	public void tutorialGecBasildi(){
		tutorialGecOBJ.SetActive (false);
		int tutorialSayisi = PlayerPrefs.GetInt ("tutorialGec");
		PlayerPrefs.SetInt ("tutorialGec", tutorialSayisi + 1);
		Time.timeScale = 1.3f;
	}
	public void tutorialFren(){
		tutorialYanlisObj.SetActive (true);
		Invoke ("simdiDegilKaybol", 0.7f);
	}
	public void tutorialBitisBasildi(){
		// Marks the tutorial level as done by moving on to level index 1, then reloads the scene.
		PlayerPrefs.SetInt ("level", 1);
		Time.timeScale = 1.3f;
		Application.LoadLevel (Application.loadedLevel);
	}
	void simdiDegilKaybol(){
		tutorialYanlisObj.SetActive (false);
	}
	void frenAktifEt(){
		tutorialfrenButonObj.GetComponent<EventTrigger> ().enabled = true;
	}
	private IEnumerator tutorialBitis(){
		yield return new WaitForSeconds (0.3f);
		tutorialBitisOBJ.SetActive (true);
		// Freezes play behind the closing tutorial and saves stars and gold through levelBitisi at
		// the same time.
		Time.timeScale = 0;
		levelBitisi ();
	}
	private IEnumerator tutorialKontrol(){
		// The 4-second wait happens only before the first check; later restarts poll every 0.1 s.
		if (!tutorialBekleme) {
			yield return new WaitForSeconds (4);
			tutorialBekleme = true;
		}
		// Polling continues only while arabaScript.baslayabilir is true; once it is false, the
		// chain stops restarting.
		if (arabaScript.baslayabilir) {
			if (!tutorialK1) {
				tutorial1OBJ.SetActive (true);
				// Each step freezes time, and this coroutine's scaled waits freeze with it, so the
				// next check runs only after the step's button resumes play.
				Time.timeScale = 0;
			}
			if (!tutorialK2 && arabaScript.frenAktifTutorial) {
				yield return new WaitForSeconds (0.1f);
				tutorialfrenButonObj.GetComponent<EventTrigger> ().enabled = false;
				tutorial2OBJ.SetActive (true);
				Time.timeScale = 0;
			}
			// The third step appears once the distance falls to 14 or less; it hides a visible
			// tutorialYanlisObj message first.
			if (!tutorialK3 && arabaScript.mesafe <= 14) {
				tutorial3OBJ.SetActive (true);
				GameObject.Find ("AnimKontrolOyun").GetComponent<AnimKontrolOyun> ().dokunmaCalis ();
				if (tutorialYanlisObj.active) {
					tutorialYanlisObj.SetActive (false);
				}
				Time.timeScale = 0;
			}
			yield return new WaitForSeconds (0.1f);
			StartCoroutine (tutorialKontrol ());

		}
	}

	void gameVersionControl(){
		gameVersion oyunVersiyonObje = GameObject.FindWithTag ("gameVersion").GetComponent<gameVersion>();
		// Hides the objects that belong to the running build type before the end screen is shown;
		// any other type changes nothing.
		switch (oyunVersiyonObje.GVT) {
		case gameVersion.gameVersionType.GooglePlay:
			for (int i = 0; i < googlePlayVersionOBJ.Length; i++) {
				googlePlayVersionOBJ [i].SetActive (false);
			}
			break;
		case gameVersion.gameVersionType.CashPlay:
			for (int i = 0; i < cashPlayVersionOBJ.Length; i++) {
				cashPlayVersionOBJ [i].SetActive (false);
			}
			break;
		default:
			break;
		}

	}



	void gameVersionUnityAds(){
		gameVersion oyunVersiyonObje = GameObject.FindWithTag ("gameVersion").GetComponent<gameVersion>();
		switch (oyunVersiyonObje.GVT) {
		case gameVersion.gameVersionType.GooglePlay:

			// The video offer appears only when videoluReklam is 0 and the internet check
			// succeeded; otherwise the finish event is recorded at once. Both build types follow
			// the same rule.
			if (PlayerPrefs.GetInt ("videoluReklam") == 0) {
				if (internetDurumu) {
					videoluReklamOBJ.SetActive (true);
				} else {
					
					finishEvent ();
				}
			} else {
				finishEvent ();
			}
			break;
		case gameVersion.gameVersionType.CashPlay:
			if (PlayerPrefs.GetInt ("videoluReklam") == 0) {
				if (internetDurumu) {
					videoluReklamOBJ.SetActive (true);
				} else {
					finishEvent ();
				}
			} else {
				finishEvent ();
			}
			break;

		default:
			break;
		}
	}
	void colHaritaRandomFrenMesafesi(){
		rndFrenSayi = Random.Range (0, 2);
		// Waits until the camera's follow script has a target car; only then is the choice shown
		// and time frozen.
		if (jsScript.targetArac) {
			colHaritaFrenMesafesiOBJ [rndFrenSayi].SetActive (true);
			// The chosen index is passed to the car as its colMesafesi enum value, so index 0 and
			// 1 must match that enum's order.
			arabaScript.colMesafesiDeger = (RearWheelDrive.colMesafesi)rndFrenSayi;
			Time.timeScale = 0;
		}
	}

	public void colFrenMesafesiKısaBasildi(){
		
		colHaritaFrenMesafesiOBJ [0].SetActive (false);
		// Stops the repeating chooser so the panel does not come back after time resumes.
		CancelInvoke ("colHaritaRandomFrenMesafesi");

		Time.timeScale = 1.3f;
	}
	public void colFrenMesafesiUzunBasildi(){
		colHaritaFrenMesafesiOBJ [1].SetActive (false);
		CancelInvoke ("colHaritaRandomFrenMesafesi");
		Time.timeScale = 1.3f;
	}


	public void finishEvent(){
		// Guarded by eventGonderildi, so later calls in the same scene send nothing.
		if (!eventGonderildi) {
			googleAnalytics.LogEvent (eventCategory+"InGame/Total","Game Finished",string.Empty,1);

			Debug.Log (eventCategory+"Game Finished");
				// Non-level modes also log a mode event: "sonsuz" gives category "InGame/sonsuz"
				// with action "sonsuz Game Finished".
				if (PlayerPrefs.GetString ("mod") != "level") {
					string eventCat = "InGame/" + PlayerPrefs.GetString ("mod");
					string eventAct = PlayerPrefs.GetString ("mod") + " Game Finished";
					googleAnalytics.LogEvent (eventCategory+eventCat, eventAct, string.Empty, 1);
					Debug.Log (eventCategory+eventCat+" - "+eventAct);
				}
			eventGonderildi = true;
		}

	}
}
