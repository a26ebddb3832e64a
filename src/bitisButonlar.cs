/*
 * Handles the end-of-race and pause buttons: each one plays a click and most clear the
 * videoluReklam pref before loading a scene. Before going to the menu, the handlers set flags on
 * the oyunMenuAyarlamalari component of the menuGidecek object to choose which menu screen opens.
 * Muting follows the ses pref through a check repeated every 0.2 seconds.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class bitisButonlar : MonoBehaviour {

	private GameObject oyunGelen;
	public GameObject pauseMenu;
	public GameObject arkaPanel;

	public int maxLevel;

	public int sesPrefs;

	private AudioSource sesKaynagi;

	private RearWheelDrive arabaScript;



	void Start () {

		// An object tagged arac with a RearWheelDrive component must exist when the scene starts.
		arabaScript = GameObject.FindGameObjectWithTag("arac").GetComponent<RearWheelDrive>();

		sesKaynagi = GetComponent<AudioSource>();

		InvokeRepeating("sesPrefsKontrol",0.2f,0.2f);

	}
	
	void sesPrefsKontrol() {

		sesPrefs = PlayerPrefs.GetInt("ses");

		if(sesPrefs == 0) {

			sesKaynagi.mute = true;

		} else {

			sesKaynagi.mute = false;

		}

	}

	public void menuBasildi() {

		sesKaynagi.Play();

		PlayerPrefs.SetInt("videoluReklam",0);
		
		string mod = PlayerPrefs.GetString("mod");
		
		// menuGidecek is looked up by name on each press, so it must exist in this scene.
		oyunGelen = GameObject.Find("menuGidecek");

		if(mod == "level") {

			oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyun = true;
			oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyunOnline = false;

		} else {

			oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyun = false;

		}

		Application.LoadLevel ("menu");

	}
	
	public void tekrarBasildi() {

		sesKaynagi.Play();

		PlayerPrefs.SetInt("videoluReklam",0);
		
		ObscuredPrefs.SetInt("skor",0);

		Application.LoadLevel ("oyun");

	}

	public void sonrakiBasildi() {

		sesKaynagi.Play();

		PlayerPrefs.SetInt("videoluReklam",0);

		int level = PlayerPrefs.GetInt ("level") + 1;
		
		string mod = PlayerPrefs.GetString("mod");
		
		oyunGelen = GameObject.Find("menuGidecek");
		
		if(mod == "level") {
			
			oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyun = true;
			oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyunOnline = false;
			
		} else {
			
			oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyun = false;
			
		}

		// Example with maxLevel 10: from level 8, the next value 9 is stored and the current scene
		// reloads. From level 9 the next value would be 10, so the menu loads instead and the
		// level pref is not advanced.
		if( level < maxLevel) {
						
			PlayerPrefs.SetInt ("level", level);

			Application.LoadLevel (Application.loadedLevel);
			
		} else {

			Application.LoadLevel ("menu");
		}

	}

	public void pauseBasildi() {

		sesKaynagi.Play();

		arabaScript.GetComponent<AudioSource>().mute = true;

		arkaPanel.SetActive(true);
		pauseMenu.SetActive(true);


		GameObject.Find("AnimKontrolOyun").GetComponent<AnimKontrolOyun>().PauseMenuMoveIN();

		// A timeScale of 0 freezes time-based updates, so whatever closes the pause menu must
		// restore it.
		Time.timeScale = 0;

	}

	public void leaderboardBasildi() {
		
		sesKaynagi.Play();
		
		Social.ShowLeaderboardUI();
		
	}

	public void cashPlayBasildi() {

		oyunGelen = GameObject.Find("menuGidecek");
		
		oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyun = false;
		oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyunOnline = false;
		oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyunCashPlay = true;
		
		Application.LoadLevel ("menu");

	}

}
