/*
 * In Awake, copies saved upgrade values into the vehicle's RearWheelDrive settings and into the
 * gas button's hiz.
 */
using UnityEngine;
using UnityEngine.UI;

public class ozellikCekme : MonoBehaviour {

	string prefsIsim;
	public string[] prefsIsımArray;
	RearWheelDrive araba;

	void Awake (){

		araba = GetComponent<RearWheelDrive>();

		for (int sayi = 0; sayi < prefsIsımArray.Length; sayi++) {

			// The key is this object's name plus the stat, for example its name followed by
			// "maksHiz".
			prefsIsim = gameObject.name + prefsIsımArray [sayi].ToString ();

			switch (prefsIsımArray [sayi]) {

			case "maksHiz":

				araba.aracozellik.maxHiz = PlayerPrefs.GetFloat (prefsIsim);
				// Torque follows top speed: 120 gives 960.
				araba.aracozellik.tork = PlayerPrefs.GetFloat (prefsIsim) * 8;
				break;

			case "frenGucu":

				araba.aracozellik.frenGucu = PlayerPrefs.GetFloat (prefsIsim);
				// yavaslamaSuresi drops by brake power divided by 500, so a brake power of 50
				// takes off 0.1.
				araba.aracozellik.yavaslamaSuresi -= PlayerPrefs.GetFloat (prefsIsim) / 500;
				break;

			case "tekerlek":

				break;

			case "vites":

				GameObject.Find ("gazButon").GetComponent<ivmeCubuk> ().hiz = PlayerPrefs.GetFloat (prefsIsim);
				break;

			case "suspansiyon":

				araba.aracozellik.suspansiyonYuksekligi = PlayerPrefs.GetFloat (prefsIsim);
				break;

			}
		}
	}

	void Update () {

	}

}
