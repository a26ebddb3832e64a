/*
 * Unlock dialog for a region; degerCekme supplies the region's pref key, coin price and analytics
 * name. A region is unlocked either by spending Altin coins or through the single non-consumable
 * Unibill product. Both paths flash the panel green, set the region pref to 1, refresh
 * bolgeKontrol and hide this dialog. A short of coins, a failed purchase or a deferred purchase
 * flashes the panel red for one second instead.
 */
using UnityEngine;
using System.Collections;
using Unibill;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class bolgeAcma : MonoBehaviour {

	public GameObject bolgeKontrolOBJ;
	public Image bolgeAcmaPanel;
	string bolgeIsmi;

	int gerekenAltin;

	PurchasableItem[] items;

	public ProductDefinition PD;
	List<ProductDefinition> PDList = new List<ProductDefinition>();

	private GoogleAnalyticsV3 googleAnalytics;

	private string eventCategory;
	private string bolgeIsmiEvent;

	void Awake () {

		try
		{
			googleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();
		}
		catch {}
	
		eventCategory = string.Empty;

	}

	void Start () {

		// Without this inventory resource, billing is never initialised and none of the purchase
		// callbacks are attached.
		if( ! Resources.Load("unibillInventory.json") ) {
			return;
		}

		Unibiller.onBillerReady += onBillerReady;
		Unibiller.onTransactionsRestored += onTransactionsRestored;
		Unibiller.onPurchaseFailed += onFailed;
		Unibiller.onPurchaseCompleteEvent  += onPurchased;
		Unibiller.onPurchaseDeferred += onDeferred;

		PD = new  ProductDefinition("dort_col_bolumu", PurchaseType.NonConsumable);
		PDList.Add(PD);

		Unibiller.Initialise(PDList);
	}
	
	public void altinAcma() {

		// degerCekme must run first to set the price and region key used here.
		if(ObscuredPrefs.GetInt("Altin") >= gerekenAltin) {
			
			int toplamAltin = ObscuredPrefs.GetInt("Altin");

			toplamAltin = toplamAltin - gerekenAltin;

			ObscuredPrefs.SetInt("Altin",toplamAltin);

			
			StartCoroutine(renkDegisimi(bolgeAcmaPanel,Color.green));

			GameObject.Find("menuKontrol").GetComponent<menuKontrol>().altinTextGuncelleme();

			StartCoroutine(bolgeAc());
			
			string episodeEvent = "event" + bolgeIsmiEvent;

			// The event pref starts at 0, so analytics is logged only on a region's first unlock,
			// whether it came from coins or from a purchase.
			if(PlayerPrefs.GetInt(episodeEvent) == 0) {

				string unlockedStage = "Unlocked Stage Coin " + bolgeIsmiEvent;

				googleAnalytics.LogEvent(eventCategory + "InGame/StageUnlocked",unlockedStage,string.Empty,1);

				Debug.Log(eventCategory + unlockedStage);

				PlayerPrefs.SetInt(episodeEvent,1);

			}

			
		} else {

			StartCoroutine(renkDegisimi(bolgeAcmaPanel,Color.red));

		}

	}

	public void paraAcma() {

		items = Unibiller.AllNonConsumablePurchasableItems;
		
		// Buys the first non-consumable item, which is the only product registered in Start.
		Unibiller.initiatePurchase(items[0],string.Empty);

	}

	IEnumerator bolgeAc () {

		// The region pref is written before the wait, so the refreshed bolgeKontrol already reads
		// the region as unlocked.
		PlayerPrefs.SetInt(bolgeIsmi,1);

		Social.ReportProgress("YOUR_ACHIEVEMENT_ID", 100f, (bool success) => {
		});
		
		yield return new WaitForSeconds(0.85f);

		bolgeKontrolOBJ.GetComponent<bolgeKontrol>().OnEnable();
		
		this.gameObject.SetActive(false);

	}

	public void degerCekme(string gelenBolgeIsmi, int gelenGerekenAltin, string eventBolgeIsmi) {

		bolgeIsmi = gelenBolgeIsmi;

		gerekenAltin = gelenGerekenAltin;

		bolgeIsmiEvent = eventBolgeIsmi;
	}

	public void carpi() {
		
		bolgeKontrolOBJ.GetComponent<bolgeKontrol>().OnEnable();
		
		this.gameObject.SetActive(false);
		
	}

	IEnumerator renkDegisimi(Image gelenPanel, Color degisecekRenk) {

		gelenPanel.color = degisecekRenk;
		
		yield return new WaitForSeconds(1f);
		
		gelenPanel.color = Color.white;
		
	}


	void onBillerReady(UnibillState state) {

		if(state != UnibillState.CRITICAL_ERROR) {
			foreach (PurchasableItem item in  Unibiller.AllPurchasableItems) {
				if(item.AvailableToPurchase) {
					
				}
			}
		}
		
	}
	
	void onTransactionsRestored (bool success) {

	}
	
	void onPurchased (PurchaseEvent e) {


		StartCoroutine(renkDegisimi(bolgeAcmaPanel,Color.green));
		StartCoroutine(bolgeAc());

		string episodeEvent = "event" + bolgeIsmiEvent;

		if(PlayerPrefs.GetInt(episodeEvent) == 0) {
			
			string unlockedStage = "Unlocked Stage Cash " + bolgeIsmiEvent;
			
			googleAnalytics.LogEvent(eventCategory + "InGame/StageUnlocked",unlockedStage,string.Empty,1);
			
			Debug.Log(eventCategory + unlockedStage);
			
			PlayerPrefs.SetInt(episodeEvent,1);
			
		}

	}
	
	void onDeferred (PurchasableItem item) {

		StartCoroutine(renkDegisimi(bolgeAcmaPanel,Color.red));

	}

	void onFailed (PurchaseFailedEvent e) {

		StartCoroutine(renkDegisimi(bolgeAcmaPanel,Color.red));

	}

}
