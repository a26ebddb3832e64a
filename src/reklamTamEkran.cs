using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;

public class reklamTamEkran : MonoBehaviour   {

	public InterstitialAd reklamObjesi;
	public int toplamReklam;
	public int maxSayi;

	void Awake () {
		DontDestroyOnLoad(transform.gameObject);

		// Persistent single instance, so the ad counter survives scene loads.
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}

	}

	void Start () {
		
		toplamReklam = 0;
		maxSayi = 4;

		YeniReklamAl (null, null);

	}

	void Update (){

		// Shows an ad every maxSayi counted events, gap rising from 4 up to 8.
		if(toplamReklam >= maxSayi){
			reklamGosterCalis ();
			if (maxSayi < 8)
				maxSayi++;
			toplamReklam = 0;
		}

	}

	public void YeniReklamAl(object sender, System.EventArgs args)   
	{   
		if (reklamObjesi != null) {

			reklamObjesi.Destroy();
		}

		reklamObjesi = new InterstitialAd ("YOUR_INTERSTITIAL_AD_UNIT_ID");   
		// Closing an ad loads the next one, so one is usually ready.
		reklamObjesi.AdClosed += this.YeniReklamAl;
		// A failed load asks again, so the waiting coroutine gets an ad.
		reklamObjesi.AdFailedToLoad += this.YeniReklamAl;
		AdRequest request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice("YOUR_TEST_DEVICE_ID").Build ();
		reklamObjesi.LoadAd (request);   

	} 

	public void reklamGosterCalis(){

		StartCoroutine (ReklamiGoster());
	}    

	IEnumerator ReklamiGoster() {

		// Waits for a load every frame with no timeout; a failed load is retried in YeniReklamAl.
		while (!reklamObjesi.IsLoaded ()) {

			yield return null;
		}

		yield return new WaitForSeconds (0.2f);

		reklamObjesi.Show ();
	} 	
}
