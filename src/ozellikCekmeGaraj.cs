/*
 * Garage screen for the vehicle chosen by garajSistemi.sira. Every frame, Update redraws the
 * sliders and labels from the saved stats and disables a stat's button once its cap is reached.
 * The click handlers change a saved value by one step each time. Oyna saves the chosen vehicle
 * index and loads scene 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ozellikCekmeGaraj : MonoBehaviour {

	string prefsIsim;
	public string[] prefsIsımArray;
	public Text[] textDizi;
	public Button[] butonDizi;
	public Slider[] sliderDizi;
	/// <summary>
	/// Base values per vehicle index. The caps are base + 25 for top speed and brake, base − 250
	/// for vites, and at least base + 0.09 for suspension.
	/// </summary>
	public float[] maksHizArray, frenGucuArray, tekerlekArray, vitesArray, suspansiyonArray;

	void Update (){

		for (int sayi = 0; sayi < prefsIsımArray.Length; sayi++) {

			// The key is "arac", then the vehicle index, then the stat, for example
			// "arac2frenGucu". Sliders and texts follow prefsIsımArray order, while buttons are
			// fixed at 0 to 3 by stat.
			prefsIsim = "arac" + garajSistemi.sira + prefsIsımArray [sayi].ToString ();

			switch (prefsIsımArray [sayi]) {

			case "maksHiz":

				sliderDizi [sayi].value = PlayerPrefs.GetFloat (prefsIsim);
				textDizi [sayi].text = (PlayerPrefs.GetFloat (prefsIsim)).ToString ();

				// Exact float equality, reached when the value steps by 5 from 25 below the cap.
				if (PlayerPrefs.GetFloat (prefsIsim) == maksHizArray [garajSistemi.sira] + 25) {

					butonDizi [0].GetComponent<EventTrigger> ().enabled = false;
					butonDizi [0].interactable = false;

				} else {

					butonDizi [0].GetComponent<EventTrigger> ().enabled = true;
					butonDizi [0].interactable = true;
				}

				break;

			case "frenGucu":

				sliderDizi [sayi].value = PlayerPrefs.GetFloat (prefsIsim) / 100;
				textDizi [sayi].text = (PlayerPrefs.GetFloat (prefsIsim) / 100).ToString ();

				if (PlayerPrefs.GetFloat (prefsIsim) == frenGucuArray [garajSistemi.sira] + 25) {

					butonDizi [1].GetComponent<EventTrigger> ().enabled = false;
					butonDizi [1].interactable = false;

				} else {

					butonDizi [1].GetComponent<EventTrigger> ().enabled = true;
					butonDizi [1].interactable = true;
				}


				break;

			case "vites":

				sliderDizi [sayi].value = PlayerPrefs.GetFloat (prefsIsim) / 100;
				textDizi [sayi].text = (PlayerPrefs.GetFloat (prefsIsim) / 100).ToString ();

				// vites goes down, so its cap lies 250 below the base, five steps of 50.
				if (PlayerPrefs.GetFloat (prefsIsim) == vitesArray [garajSistemi.sira] - 250) {

					butonDizi [2].GetComponent<EventTrigger> ().enabled = false;
					butonDizi [2].interactable = false;

				} else {

					butonDizi [2].GetComponent<EventTrigger> ().enabled = true;
					butonDizi [2].interactable = true;
				}

				break;

			case "suspansiyon":

				sliderDizi [sayi].value = PlayerPrefs.GetFloat (prefsIsim) * 20;
				textDizi [sayi].text = (PlayerPrefs.GetFloat (prefsIsim) * 20).ToString ();

				// Uses >= because the 0.02 steps build up float error. With a base of 0.1 the cap
				// is 0.19: four steps reach 0.18 and five reach 0.2.
				if (PlayerPrefs.GetFloat (prefsIsim) >= suspansiyonArray [garajSistemi.sira] + 0.09f) {

					butonDizi [3].GetComponent<EventTrigger> ().enabled = false;
					butonDizi [3].interactable = false;

				} else {

					butonDizi [3].GetComponent<EventTrigger> ().enabled = true;
					butonDizi [3].interactable = true;
				}

				break;

			}
		}
	}

	public void maksHizTiklandi () {

		prefsIsim = "arac" + garajSistemi.sira + "maksHiz";
		float deger = 0;
		// The click handlers don't check the cap themselves; Update disables the button instead.
		deger = PlayerPrefs.GetFloat (prefsIsim) + 5;
		PlayerPrefs.SetFloat (prefsIsim, deger);
	}

	public void frenGucuTiklandi () {

		prefsIsim = "arac" + garajSistemi.sira + "frenGucu";
		float deger = 0;
		deger = PlayerPrefs.GetFloat (prefsIsim) + 5;
		PlayerPrefs.SetFloat (prefsIsim, deger);
	}

	public void vitesTiklandi () {

		prefsIsim = "arac" + garajSistemi.sira + "vites";
		float deger = 0;
		deger = PlayerPrefs.GetFloat (prefsIsim) - 50;
		PlayerPrefs.SetFloat (prefsIsim, deger);
	}

	public void suspansiyonTiklandi () {

		prefsIsim = "arac" + garajSistemi.sira + "suspansiyon";
		float deger = 0;
		deger = PlayerPrefs.GetFloat (prefsIsim) + 0.02f;
		// The round trip through decimal keeps about seven significant digits, which trims float
		// noise left by repeated 0.02 additions.
		deger = (float)System.Convert.ToDecimal (deger);
		PlayerPrefs.SetFloat (prefsIsim, deger);
	}

	public void Oyna () {

		PlayerPrefs.SetInt ("kullanilanArac", garajSistemi.sira);
		Application.LoadLevel (2);

	}
}
