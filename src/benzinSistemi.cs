/*
 * Persistent fuel timer that adds one to the benzin pref each time a maxZaman-second countdown
 * runs out, including time that passed while the app was closed. Awake keeps a single instance
 * across scenes, Start restores the saved timer and credits the offline time, and Update counts
 * down. When scene 1 loads, the text fields are looked up again and a repeating check shows and
 * clamps the fuel count.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class benzinSistemi : MonoBehaviour {

	private int benzinPrefs;
	public float timer;

	public Text benzinText;
	public Text zamanText;

	public int maxBenzin;
	public int maxZaman;

	public bool menuSahne;
	
	void Awake()
	{
		menuSahne = false;
		DontDestroyOnLoad(transform.gameObject);
		// A copy that arrives with a reloaded scene destroys itself, leaving the first instance in
		// charge.
		if(FindObjectsOfType(GetType()).Length > 1)
			Destroy (gameObject);
	}
	
	void Start() {

		timer = PlayerPrefs.GetFloat("timer");

		baslangicZaman();
	}
	

	void Update () {

		zamanCevirme();

		if(timer>0){
			timer-=Time.deltaTime;
		}
		else{
			timer=0;
			benzinEkle();
			timer = maxZaman;
		}
	}

	void zamanCevirme() {

		if(Application.loadedLevel == 1) {
		
			zamanText.text = Mathf.Floor(timer/60).ToString("00") + " : " + Mathf.Floor(timer%60).ToString("00");

		}

	}

	void benzinEkle() {

		benzinPrefs = PlayerPrefs.GetInt("benzin");
		int benzinToplam = benzinPrefs + 1;
		PlayerPrefs.SetInt("benzin",benzinToplam);

	}

	void benzinKontrol() {

		if(Application.loadedLevel == 1) {

			benzinPrefs = PlayerPrefs.GetInt("benzin");
			
			benzinText.text = benzinPrefs.ToString() + "/" + maxBenzin.ToString();
			
			// The text was already set for this tick, so an over-limit count stays on screen until
			// the next check 0.2 seconds later.
			if(benzinPrefs > maxBenzin) {
				
				PlayerPrefs.SetInt("benzin",maxBenzin);
				
			} 
			
			if(benzinPrefs < 0) {
				
				PlayerPrefs.SetInt("benzin",0);
				
			} 

		}
		
	}

	void baslangicZaman() {

		// With no saved time the default is now, so the elapsed time is zero. Example with
		// maxZaman 600 and 1500 seconds away: clock is 2.5, so two units are added and the
		// remaining 300 seconds are taken off the timer.
		DateTime dateTime = Convert.ToDateTime(PlayerPrefs.GetString("sonZaman", DateTime.Now.ToString()));

		Double TimeTotal = (DateTime.Now - dateTime).TotalSeconds;

		Double clock = (TimeTotal/maxZaman);

		if(clock < 1) {

			timer = timer - Convert.ToInt32( TimeTotal );

		} else {

			int toplamBenzin = PlayerPrefs.GetInt ("benzin");
			toplamBenzin = toplamBenzin + Convert.ToInt32(Math.Floor(clock));
			PlayerPrefs.SetInt ("benzin",toplamBenzin);
			
			clock = Math.Floor(clock);
			clock = clock * maxZaman;
			clock = TimeTotal - clock;
			// The timer can drop below zero here. Update then treats it as expired on the next
			// frame, adding one unit and resetting it.
			timer = timer - Convert.ToInt32( clock );

		}

	
	}

	void OnApplicationQuit() {
		
		PlayerPrefs.SetString("sonZaman",DateTime.Now.ToString());

		PlayerPrefs.SetFloat("timer",timer);
	}

	void OnLevelWasLoaded(int level) {

		if(level == 1) {

			Time.timeScale = 1.3f;

			benzinText = GameObject.Find("benzinText").GetComponent<Text>();

			zamanText = GameObject.Find("zamanText").GetComponent<Text>();

			CancelInvoke("benzinKontrol");
			InvokeRepeating("benzinKontrol",0.2f,0.2f);

		} 

		
	}

}
