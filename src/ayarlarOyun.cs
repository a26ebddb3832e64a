/*
 * In-game copy of the settings panel. The same prefs-driven Update repaints the music, sound, unit
 * and language rows every frame, but the toggle handlers here also mute the live audio sources.
 * The panel is this object itself rather than a child. The music AudioSource is found by object
 * name and the click AudioSource is taken from the grandparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class ayarlarOyun : MonoBehaviour {

	private int sesPrefs;
	private int muzikPrefs;
	
	private Transform panelOBJ;
	
	public Sprite[] acikKapaliSprite;
	public Sprite[] panelSprite;
	
	private Vector2 pos1;
	private Vector2 pos2;
	
	public Color aktif;
	public Color deaktif;
	
	private AudioSource sesKaynagi;
	private AudioSource muzikKaynagi;
	
	void OnEnable() {

		sesKaynagi = transform.parent.GetComponent<AudioSource>();

		// If no object named muzik exists, the catch leaves muzikKaynagi null, and the later mute
		// calls are wrapped in try blocks for that case.
		try{
			muzikKaynagi = GameObject.Find("muzik").GetComponent<AudioSource>();
		} catch{}

		// This replaces the parent's AudioSource from the line above, so the grandparent's source
		// is the one used for clicks and for the sound toggle.
		sesKaynagi = transform.parent.parent.GetComponent<AudioSource>();
		
		panelOBJ = transform;

		// Uses the same layout as the menu panel: children 0 to 3 are the music, sound, unit and
		// language rows. Only y of these positions is kept.
		pos1 = panelOBJ.transform.GetChild(0).GetChild(0).transform.localPosition;
		pos2 = panelOBJ.transform.GetChild(1).GetChild(0).transform.localPosition;
		
	}
	
	void Update() {
		
		sesPrefs = PlayerPrefs.GetInt("ses");
		muzikPrefs = PlayerPrefs.GetInt("muzik");
		
		if(muzikPrefs == 0) {
			
			panelOBJ.transform.GetChild(0).GetComponent<Image>().sprite = panelSprite[0];
			panelOBJ.transform.GetChild(0).GetChild(0).GetComponent<Button>().image.sprite = acikKapaliSprite[0];
			
			pos1.x = -75;
			panelOBJ.transform.GetChild(0).GetChild(0).transform.localPosition = pos1;
			
		}
		
		if(muzikPrefs == 1) {
			
			panelOBJ.transform.GetChild(0).GetComponent<Image>().sprite = panelSprite[1];
			panelOBJ.transform.GetChild(0).GetChild(0).GetComponent<Button>().image.sprite = acikKapaliSprite[1];
			
			pos1.x = 75;
			panelOBJ.transform.GetChild(0).GetChild(0).transform.localPosition = pos1;
			
		}
		
		if(sesPrefs == 0) {
			
			panelOBJ.transform.GetChild(1).GetComponent<Image>().sprite = panelSprite[0];
			panelOBJ.transform.GetChild(1).GetChild(0).GetComponent<Button>().image.sprite = acikKapaliSprite[0];
			
			pos2.x = -75;
			panelOBJ.transform.GetChild(1).GetChild(0).transform.localPosition = pos2;
			
		}
		
		if(sesPrefs == 1) {
			
			panelOBJ.transform.GetChild(1).GetComponent<Image>().sprite = panelSprite[1];
			panelOBJ.transform.GetChild(1).GetChild(0).GetComponent<Button>().image.sprite = acikKapaliSprite[1];
			
			pos2.x = 75;
			panelOBJ.transform.GetChild(1).GetChild(0).transform.localPosition = pos2;
			
		}
		
		if(PlayerPrefs.GetInt("birim") == 0) {
			
			panelOBJ.transform.GetChild(2).GetChild(0).GetComponent<Button>().image.color = aktif;
			panelOBJ.transform.GetChild(2).GetChild(1).GetComponent<Button>().image.color = deaktif;
			
		}
		
		if(PlayerPrefs.GetInt("birim") == 1) {
			
			panelOBJ.transform.GetChild(2).GetChild(0).GetComponent<Button>().image.color = deaktif;
			panelOBJ.transform.GetChild(2).GetChild(1).GetComponent<Button>().image.color = aktif;
			
		}
		
		if(PlayerPrefs.GetInt("dil") == 0) {
			
			panelOBJ.transform.GetChild(3).GetChild(0).GetComponent<Button>().image.color = aktif;
			panelOBJ.transform.GetChild(3).GetChild(1).GetComponent<Button>().image.color = deaktif;
			
		}
		
		if(PlayerPrefs.GetInt("dil") == 1) {
			
			panelOBJ.transform.GetChild(3).GetChild(0).GetComponent<Button>().image.color = deaktif;
			panelOBJ.transform.GetChild(3).GetChild(1).GetComponent<Button>().image.color = aktif;
			
		}
		
	}
	
	public void muzikBasildi() {
		
		sesKaynagi.Play();
		
		// Pref 0 means music is off, so this branch unmutes and stores 1, while the other branch
		// mutes and stores 0. The mute takes effect at once, and the panel visuals follow on the
		// next Update.
		if(PlayerPrefs.GetInt("muzik") == 0) {
			
			try {

				muzikKaynagi.mute = false;

			} catch{}
			
			PlayerPrefs.SetInt("muzik", 1);
			
		} else if(PlayerPrefs.GetInt("muzik") == 1) {

			try {
	
				muzikKaynagi.mute = true;

			} catch{}
			
			PlayerPrefs.SetInt("muzik", 0);
			
		}
		
	}
	
	public void sesBasildi() {
		
		// sesKaynagi is both the click player and the target of the sound toggle, so muting it
		// also silences every later click from this panel.
		sesKaynagi.Play();
		
		if(PlayerPrefs.GetInt("ses") == 0) {
			
			sesKaynagi.mute = false;
			
			PlayerPrefs.SetInt("ses", 1);
			
		} else if(PlayerPrefs.GetInt("ses") == 1) {
			
			sesKaynagi.mute = true;
			
			PlayerPrefs.SetInt("ses", 0);
			
		}
		
	}
	
	public void carpiBasildi() {
		
		sesKaynagi.Play();
		
		// Closing only deactivates the object. OnEnable looks the references and positions up
		// again when the panel is shown next.
		this.gameObject.SetActive(false);
		
	}

	
	public void ingilizceBasildi() {
		
		sesKaynagi.Play();
		
		PlayerPrefs.SetInt("dil",0);

		Localization.instance.currentLanguage = "English";

	}
	
	public void turkceBasildi() {
		
		sesKaynagi.Play();
		
		PlayerPrefs.SetInt("dil",1);

		Localization.instance.currentLanguage = "Turkish";

	}
	
	public void metrikBasildi() {
		
		sesKaynagi.Play();
		
		PlayerPrefs.SetInt("birim",0);
		
	}
	
	public void usBasildi() {
		
		sesKaynagi.Play();
		
		PlayerPrefs.SetInt("birim",1);
		
	}



}
