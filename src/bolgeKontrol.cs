using UnityEngine;

/// <summary>
/// The region screen: shows each region open or locked, and a tap opens an open region's levels or the
/// unlock panel of a locked one. A region opens when bolgeAcma sets its key to 1; asfalt is always open.
/// </summary>
public class bolgeKontrol : MonoBehaviour {

	public string[] bolgeler = { "asfalt", "toprak", "kar", "col" };
	public GameObject[] kilitler;
	public int[] gerekenAltin;
	public GameObject bolgeAcmaOBJ;
	public GameObject menuKontrolOBJ;

	public void OnEnable () {

		for (int i = 0; i < bolgeler.Length; i++) {
			kilitler [i].SetActive (!acikMi (i));
		}
	}

	bool acikMi (int sira) {

		return sira == 0 || PlayerPrefs.GetInt (bolgeler [sira] + "Acik") == 1;
	}

	public void bolgeTiklandi (string bolge) {

		int sira = System.Array.IndexOf (bolgeler, bolge);

		if (acikMi (sira)) {

			menuKontrolOBJ.GetComponent<menuKontrol> ().bolgeBasildi (bolge);

		} else {

			bolgeAcmaOBJ.SetActive (true);
			bolgeAcmaOBJ.GetComponent<bolgeAcma> ().degerCekme (bolge + "Acik", gerekenAltin [sira], bolge);
		}
	}
}
