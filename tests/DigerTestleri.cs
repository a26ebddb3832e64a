/*
 * Covers the rest of the game through the same test base. It checks garage upgrades and their
 * limits, how saved upgrades reach a spawned car, and how the fuel counter refills, including time
 * the game spent closed. It also covers the arcade car's drive, restart, brake and nitro, small
 * menu and race animations, the finish flag's frame cycling, and per-mode Play Games event counts
 * with an achievement report. Each test seeds saved values, advances the game, then checks scene
 * objects, PlayerPrefs values or the captured console output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DigerTestleri : OyunTesti {

	[Fact]
	public void GarajOzellikleriSinirlarinaKadarYukseltirOynaYarisiAcar () {
		Baslat ("int karAcik=1", "float arac0maksHiz=140", "float arac0frenGucu=50", "float arac0vites=1000", "float arac0suspansiyon=0.1");
		Adimlar ("garaj.Oyna", "1");
		// No garage object is active on the menu, so the Oyna call only leaves a note in the
		// captured output and the scene stays on the menu.
		Assert.Contains ("(no active object garaj)", cikti.ToString ());
		Assert.Equal ("menu", Application.loadedLevelName);
		Adimlar ("menuKontrol.oynaBasildi", "3", "bolgeSecme.bolgeTiklandi:kar");
		// Six rounds of clicks are more than any stat needs to reach its limit. The saved values
		// stop at 165 speed, 75 brake, 750 gear and 0.2 suspension, and the speed button becomes
		// non-interactive. Gear falls from 1000 rather than rising.
		for (int i = 0; i < 6; i++) Adimlar ("maksHizButon.OnPointerClick", "frenGucuButon.OnPointerClick", "vitesButon.OnPointerClick", "suspansiyonButon.OnPointerClick");
		Assert.Equal (165, PlayerPrefs.GetFloat ("arac0maksHiz"));
		Assert.Equal (75, PlayerPrefs.GetFloat ("arac0frenGucu"));
		Assert.Equal (750, PlayerPrefs.GetFloat ("arac0vites"));
		Assert.Equal (0.2f, PlayerPrefs.GetFloat ("arac0suspansiyon"), 4);
		// The labels scale some stored values: brake 75 shows as 0.75, gear 750 as 7.5, and
		// suspension 0.2 as 4.
		Assert.Equal ("165", Goster ("garaj/maksHizDeger"));
		Assert.Equal ("0.75", Goster ("garaj/frenGucuDeger"));
		Assert.Equal ("7.5", Goster ("garaj/vitesDeger"));
		Assert.Equal ("4", Goster ("garaj/suspansiyonDeger"));
		Assert.False (Obje ("maksHizButon").GetComponent<Button> ().interactable);
		Adimlar ("garaj.Oyna", "1");
		// Playing from the garage saves car 0 as the one in use and loads the snow map with level
		// 1 shown.
		Assert.Equal (0, PlayerPrefs.GetInt ("kullanilanArac"));
		Assert.Equal ("oyun", Application.loadedLevelName);
		Assert.NotNull (Obje ("harita_kar_1(Clone)"));
		Assert.Equal ("  1", Goster ("UI/oyunIci/level/deger"));
		ScriptHatasiYok ();
	}

	[Fact]
	public void OzellikCekmeKayitliYukseltmeleriArabayaUygular () {
		Yaris ("level", "asfalt", 1, "float arac0maksHiz=160", "float arac0frenGucu=75", "float arac0vites=800", "float arac0suspansiyon=0.2");
		GameObject prefab = Obje ("oyunKurucu").GetComponent<oyunKurucu> ().araclar [0];
		// The clone copies the prefab's inactive state. This lets ozellikCekme be added and given
		// its key list before the car's components start up on SetActive.
		prefab.SetActive (false);
		GameObject araba = (GameObject)UnityEngine.Object.Instantiate (prefab, Vector3.zero, Quaternion.identity);
		araba.name = "arac0";
		araba.AddComponent<ozellikCekme> ().prefsIsımArray = new[] { "maksHiz", "frenGucu", "tekerlek", "vites", "suspansiyon" };
		araba.SetActive (true);
		arabaOzellik ozellik = araba.GetComponent<RearWheelDrive> ().aracozellik;
		Assert.Equal (160, ozellik.maxHiz);
		// The expected torque of 1280 and slow-down time of 1 − 75/500 = 0.85 come from the saved
		// gear of 800 and brake power of 75.
		Assert.Equal (1280, ozellik.tork);
		Assert.Equal (75, ozellik.frenGucu);
		Assert.Equal (1 - 75f / 500, ozellik.yavaslamaSuresi, 4);
		Assert.Equal (0.2f, ozellik.suspansiyonYuksekligi);
		// The gas button takes the saved gear of 800 as its speed. The prefab keeps its own max
		// speed of 140, so the upgrades land only on the clone.
		Assert.Equal (800, Obje ("gazButon").GetComponent<ivmeCubuk> ().hiz);
		Assert.Equal (140, prefab.GetComponent<RearWheelDrive> ().aracozellik.maxHiz);
	}

	/// <summary>
	/// Each Baslat restarts the game from fresh saved values, which is how the fuel timer is tested
	/// across several starts.
	/// </summary>
	[Fact]
	public void BenzinSuredeBirEklerKapaliKalinanSureyiSayarSinirdaTutar () {
		Baslat ("int benzin=2", "float timer=5", "string sonZaman=" + DateTime.Now);
		Assert.Equal ("2/5", Goster ("Canvas/ortak/benzinText"));
		Assert.StartsWith ("00 : 0", Goster ("Canvas/ortak/zamanText"));
		Adimlar ("3.5");
		Assert.Equal (3, PlayerPrefs.GetInt ("benzin"));
		Assert.StartsWith ("09 : 5", Goster ("Canvas/ortak/zamanText"));
		// The saved closing time lies 1300 seconds in the past. On start, fuel rises from 1 to 3
		// and the timer lands near 200. This fits 300 seconds for the first unit plus 600 for the
		// next, with 400 counted into the third.
		Baslat ("int benzin=1", "float timer=300", "string sonZaman=" + DateTime.Now.AddSeconds (-1300));
		Assert.Equal (3, PlayerPrefs.GetInt ("benzin"));
		Assert.InRange (Obje ("benzinSistemi").GetComponent<benzinSistemi> ().timer, 195, 201);
		Baslat ("int benzin=1", "float timer=500", "string sonZaman=" + DateTime.Now.AddSeconds (-1000));
		Assert.Equal ("2/5", Goster ("Canvas/ortak/benzinText"));
		Assert.StartsWith ("01 : 3", Goster ("Canvas/ortak/zamanText"));
		Baslat ("int benzin=1");
		Adimlar ("45.3");
		Assert.Equal ("08 : 59", Goster ("Canvas/ortak/zamanText"));
		// Fuel saved above five is brought down to five. A negative value set during the run is
		// raised to zero on the next step, so the count stays within 0 to 5.
		Baslat ("int benzin=9", "float timer=300", "string sonZaman=" + DateTime.Now);
		Adimlar ("0.5");
		Assert.Equal (5, PlayerPrefs.GetInt ("benzin"));
		Assert.Equal ("5/5", Goster ("Canvas/ortak/benzinText"));
		PlayerPrefs.SetInt ("benzin", -2);
		Adimlar ("0.5");
		Assert.Equal (0, PlayerPrefs.GetInt ("benzin"));
		// Quitting leaves a closing time under sonZaman for the next start to measure against.
		Assert.False (Program.Adim ("quit"));
		Assert.NotEqual ("", PlayerPrefs.GetString ("sonZaman"));
		ScriptHatasiYok ();
	}

	[Fact]
	public void ArcadeArabaDurunceYenidenKalkarNitroBolgesindeHizlanirFren () {
		Yaris ("level", "asfalt", 1);
		GameObject araba = Sahneler.obje ("arcade");
		// The car stays inactive until every wheel collider, wheel model and the brake button is
		// assigned, so arabaKontrol starts up with all its references in place.
		araba.SetActive (false);
		araba.transform.position = new Vector3 (0, 10, -7.69f);
		araba.AddComponent<Rigidbody> ();
		araba.AddComponent<BoxCollider> ();
		arabaKontrol kontrol = araba.AddComponent<arabaKontrol> ();
		kontrol.aracozellik = new aracOzellik { tork = 100 };
		WheelCollider[] tekerlekler = new WheelCollider[4];
		Transform[] modeller = new Transform[4];
		for (int i = 0; i < 4; i++) {
			tekerlekler [i] = Sahneler.obje ("tekerlek" + i, araba).AddComponent<WheelCollider> ();
			modeller [i] = Sahneler.obje ("model" + i, araba).transform;
		}
		kontrol.onSol = tekerlekler [0]; kontrol.onSag = tekerlekler [1]; kontrol.arkaSol = tekerlekler [2]; kontrol.arkaSag = tekerlekler [3];
		kontrol.onSolT = modeller [0]; kontrol.onSagT = modeller [1]; kontrol.arkaSolT = modeller [2]; kontrol.arkaSagT = modeller [3];
		kontrol.frenButon = Sahneler.buton ("arcadeFren", araba);
		araba.SetActive (true);
		Adimlar ("0.1");
		Rigidbody rb = araba.GetComponent<Rigidbody> ();
		Assert.Equal (3, rb.velocity.x);
		// Zeroing the velocity makes the car look stalled. After 0.05 it is frozen in place, and
		// 0.2 later it is released with its drive speed of 3 and gas of 0.7 back.
		rb.velocity = Vector3.zero;
		Adimlar ("0.05");
		Assert.Equal (RigidbodyConstraints.FreezeAll, rb.constraints);
		Adimlar ("0.2");
		Assert.Equal (RigidbodyConstraints.None, rb.constraints);
		Assert.Equal (3, rb.velocity.x);
		Assert.Equal (0.7f, kontrol.gaz);
		// Braking sets gas to -1 and disables the brake button so it cannot be pressed twice.
		Adimlar ("arcade.frenBasildi");
		Assert.Equal (-1, kontrol.gaz);
		Assert.False (kontrol.frenButon.interactable);
		// A 10-unit nitroZone box centred on the car overlaps its box collider at once. On the
		// next step this turns nitro on, raises drive speed from 3 to 5 and enables motion blur on
		// the main camera.
		Sahneler.kutu ("nitro", null, "nitroZone", araba.transform.position, new Vector3 (10, 10, 10));
		rb.velocity = Vector3.zero;
		Adimlar ("0.1");
		Assert.True (kontrol.nitro);
		Assert.Equal (5, rb.velocity.x);
		Assert.True (Camera.main.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur> ().enabled);
	}

	[Fact]
	public void KucukDavranislarMenudeVeYarista () {
		Baslat ();
		Transform platform = Obje ("hareketliObjeler/platform").transform;
		bool sardi = false;
		// Runs up to 400 frames until a frame where the platform's x grows, which marks its jump
		// back. The jump must come from above -285 and land exactly at 15.
		for (int i = 0; i < 400 && !sardi; i++) {
			float once = platform.position.x;
			EngineHost.Frame ();
			sardi = platform.position.x > once;
			if (sardi) Assert.True (once > -285 && platform.position.x == 15);
		}
		Assert.True (sardi);
		Assert.NotEqual (Quaternion.identity, Obje ("tekerlek0").transform.rotation);
		Assert.Equal (new Color (0.3f, 0.8f, 0.3f), Obje ("tekerlekler").GetComponent<tekerlekAnimAnaMenu> ().particleMat.GetColor ("_EmisColor"));
		Assert.NotEqual (Quaternion.identity, Obje ("bulut").transform.rotation);
		Assert.True (Obje ("gokyuzu").GetComponent<Renderer> ().materials [0].offsets ["_MainTex"].x > 0);
		Assert.NotEqual (Quaternion.identity, Obje ("tabela").transform.rotation);
		Assert.NotEqual (Quaternion.identity, Obje ("isik").transform.rotation);
		// The follow path walks its points forward and then back, reusing nokta1 and nokta0 on the
		// way back instead of restarting at nokta0 after nokta2.
		IEnumerator<Transform> yol = Obje ("takipYolu").GetComponent<takipNokta> ().GetPathEnumerator ();
		List<string> noktalar = new List<string> ();
		for (int i = 0; i < 5 && yol.MoveNext (); i++) noktalar.Add (yol.Current.name);
		Assert.Equal (new[] { "nokta0", "nokta1", "nokta2", "nokta1", "nokta0" }, noktalar);

		YarisAc ("level", "asfalt", 1);
		Assert.NotNull (Obje ("baslangicYazisi"));
		// The start text object is gone after the 0.8 step.
		Adimlar ("0.8");
		Assert.Null (Obje ("baslangicYazisi"));
		LineRenderer cizgi = Obje ("suspansiyon").GetComponent<LineRenderer> ();
		// The suspension line runs from its anchor at position 0 to the first wheel transform at
		// position 1.
		Assert.Equal (Obje ("tekerlekTransform/0").transform.position.x, cizgi.positions [1].x);
		Assert.Equal (Obje ("suspansiyon/baglanti").transform.position.x, cizgi.positions [0].x);
	}

	[Fact]
	public void BitisBayragiKareleriSirayla () {
		Yaris ("sonsuz", "asfalt", 0, "int tutorialSonsuz=1");
		GameObject bayrak = Obje ("bitisBayrak(Clone)");
		HashSet<string> gorulen = new HashSet<string> ();
		// Over 30 frames, at most one child square of the flag is active at a time, and only kare1
		// and kare2 are ever seen.
		for (int i = 0; i < 30; i++) {
			EngineHost.Frame ();
			Assert.True (bayrak.transform.Cast<Transform> ().Count (t => t.gameObject.activeSelf) <= 1);
			foreach (Transform t in bayrak.transform) if (t.gameObject.activeSelf) gorulen.Add (t.name);
		}
		Assert.Equal (new[] { "kare1", "kare2" }, gorulen.OrderBy (x => x));
	}

	/// <summary>
	/// Returns 0 unless FetchEvent runs its callback before returning, because the count is read
	/// right after the call.
	/// </summary>
	ulong Sayac (string olay) {
		ulong sayi = 0;
		PlayGamesPlatform.Instance.Events.FetchEvent (DataSource.ReadNetworkOnly, olay, (durum, e) => sayi = e.CurrentCount);
		return sayi;
	}

	[Fact]
	public void PlayGamesOlaylariModBasinaSayilirBasarimlarBildirilir () {
		// Counts are read before and after, so only the increments matter: one level race, two
		// endless races, and one online start through sonsuzCokBasildi from the menu.
		ulong level = Sayac ("EVENT_ID_LEVEL_PLACEHOLDER"), sonsuz = Sayac ("EVENT_ID_ENDLESS_PLACEHOLDER"), online = Sayac ("EVENT_ID_ONLINE_PLACEHOLDER");
		Yaris ("level", "asfalt", 1);
		YarisAc ("sonsuz", "asfalt", 0);
		YarisAc ("sonsuz", "asfalt", 0);
		Adimlar ("UI.menuBasildi", "0.1", "menuKontrol.sonsuzCokBasildi", "0.2");
		Assert.Equal (level + 1, Sayac ("EVENT_ID_LEVEL_PLACEHOLDER"));
		Assert.Equal (sonsuz + 2, Sayac ("EVENT_ID_ENDLESS_PLACEHOLDER"));
		Assert.Equal (online + 1, Sayac ("EVENT_ID_ONLINE_PLACEHOLDER"));
		// Social.ReportProgress prints this line, so an achievement reported at 100 shows up in
		// the captured output.
		Assert.Contains ("Social.ReportProgress YOUR_ACHIEVEMENT_ID 100", cikti.ToString ());
	}
}
