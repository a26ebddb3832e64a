/*
 * Runs single races in the "oyun" scene and checks track setup, braking, stars and gold, tutorial
 * hints, ads, the pause flow and settings. Most tests start through Yaris with their own prefs,
 * advance with Bekle until the car is a set distance from the finish, brake through Araba or the
 * brake button, then read the readout and prefs. Time.timeScale is used throughout as the sign of
 * paused (0) against running (1.3). The theories run one body over region and brake-profile rows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class YarisTestleri : OyunTesti {

	[Fact]
	public void LevelKurulumuBolgeninPistiVeArabasiYildizlarVeSis () {
		// Level index 2 in kar builds harita_kar_3 with six star pickups and arac2. It shows the
		// level as "  3", turns fog off and tints the dust material with the snowy colour. Col
		// switches fog on and uses arac3.
		Yaris ("level", "kar", 2);
		Assert.NotNull (Obje ("harita_kar_3(Clone)"));
		Assert.Equal ("arac2(Clone)", Araba ().name);
		Assert.Equal (6, Obje ("harita_kar_3(Clone)").transform.Cast<Transform> ().Count (t => t.name == "yildiz3D(Clone)"));
		Assert.Equal ("  3", Goster ("UI/oyunIci/level/deger"));
		Assert.Null (Goster ("UI/oyunIci/skorUI/skorText/deger"));
		Assert.False (RenderSettings.fog);
		Material toz = Obje ("oyunKurucu").GetComponent<oyunKurucu> ().toprakParticle;
		Assert.Equal (Obje ("oyunKurucu").GetComponent<oyunKurucu> ().snowy, toz.GetColor ("_EmisColor"));
		Assert.Contains ("InGame/level - level3 Started", cikti.ToString ());
		Yaris ("level", "col", 0);
		Assert.True (RenderSettings.fog);
		Assert.Equal ("arac3(Clone)", Araba ().name);
		ScriptHatasiYok ();
	}

	[Fact]
	public void SonsuzKurulumuColOlmayanRastgelePistVeBayrak () {
		// Six runs because the track is random. None may pick a col map, and each must place a
		// finish flag and show no level value or stars.
		for (int i = 0; i < 6; i++) {
			Yaris ("sonsuz", "asfalt", 0, "int tutorialSonsuz=1");
			Assert.Null (EngineHost.Readout ().FirstOrDefault (s => s.Contains ("harita_col")));
			Assert.NotNull (Obje ("bitisBayrak(Clone)"));
			Assert.Null (Goster ("UI/oyunIci/level/deger"));
			Assert.Null (Goster ("UI/oyunIci/yildizlar/1"));
			Assert.DoesNotContain ("harita_col", GameObject.FindWithTag ("bitisCollider").transform.parent.name);
		}
		Assert.Contains ("sonsuz Game Started", cikti.ToString ());
	}

	[Fact]
	public void ArabaKalkarFrenBolgedeAcilirMesafeVeCanliYildizKameraTakip () {
		Yaris ("level", "asfalt", 1, "int birim=1");
		// The car starts at 150/13 ≈ 11.538 on x, compared to three decimals.
		Assert.Equal (150f / 13, Obje ("arac1(Clone)").GetComponent<Rigidbody> ().velocity.x, 3);
		Button fren = Obje ("frenButon").GetComponent<Button> ();
		Adimlar ("0.5");
		// The brake button stays disabled early on and becomes usable after the car is within 20
		// of the finish.
		Assert.False (fren.interactable);
		Assert.Equal ("FT", Goster ("UI/oyunIci/mesafeUI/birim"));
		// With birim=1 the distance is shown in feet: meters × 3.28084 within ±2. For example, 10
		// m reads about 32.8.
		Assert.InRange (float.Parse (Goster ("UI/oyunIci/mesafeUI/mesafe")), Araba ().mesafe * 3.28084f - 2, Araba ().mesafe * 3.28084f + 2);
		float kameraX = Camera.main.transform.position.x;
		Bekle (20);
		Adimlar ("0.1");
		Assert.True (fren.interactable);
		Assert.True (Camera.main.transform.position.x > kameraX + 20);
		// Braking at 14.2 from the finish lowers maxHiz below 150 and earns both the first and the
		// third star.
		Bekle (14.2f);
		Adimlar ("frenButon.OnPointerDown");
		Assert.False (fren.interactable);
		Assert.True (Araba ().aracozellik.maxHiz < 150);
		Adimlar ("3");
		Assert.Equal ("doluYildiz", Obje ("UI/oyunIci/yildizlar/1").GetComponent<Image> ().sprite.name);
		Assert.Equal ("doluYildiz", Obje ("UI/oyunIci/yildizlar/3").GetComponent<Image> ().sprite.name);
		ScriptHatasiYok ();
	}

	[Theory]
	[InlineData ("asfalt", RearWheelDrive.colMesafesi.Kısa, 0.09f, 7f)]
	[InlineData ("toprak", RearWheelDrive.colMesafesi.Kısa, 0.12f, 6f)]
	[InlineData ("kar", RearWheelDrive.colMesafesi.Kısa, 0.14f, 5f)]
	[InlineData ("col", RearWheelDrive.colMesafesi.Kısa, 0.1f, 6f)]
	[InlineData ("col", RearWheelDrive.colMesafesi.Uzun, 0.12f, 5f)]
	public void FrenYolunAdimlariylaYavaslatir (string bolge, RearWheelDrive.colMesafesi profil, float saniye, float adim) {
		// Each row gives a region, a brake profile, the seconds between brake steps and the speed
		// lost per step. For asfalt, maxHiz drops by 7 at once and by 14 after 0.09 s.
		Yaris ("level", bolge, 1);
		// Col first asks for a brake profile and waits. Answering it lets the race run; the
		// profile is then overwritten by the row.
		if (bolge == "col") Adimlar ("0.2", "oyunKurucu.colFrenMesafesiKısaBasildi");
		RearWheelDrive araba = Araba ();
		araba.colMesafesiDeger = profil;
		float hiz = araba.aracozellik.maxHiz;
		araba.frenBasildi ();
		Assert.Equal (hiz - adim, araba.aracozellik.maxHiz);
		float baslangic = Time.time;
		// Runs frames until the second step lands, at most 100. The time window allows one frame
		// of lateness.
		for (int i = 0; i < 100 && araba.aracozellik.maxHiz == hiz - adim; i++) EngineHost.Frame ();
		Assert.Equal (hiz - 2 * adim, araba.aracozellik.maxHiz);
		Assert.InRange (Time.time - baslangic, saniye, saniye + Time.deltaTime + 0.001f);
	}

	[Fact]
	public void YildizlarinAltiniSadeceRekordaTamVerilirKayitDusmez () {
		// Level 1 already has 3 stars. A 1-star stop pays only 2 gold (100 → 102) and keeps the
		// saved 3.
		Yaris ("level", "asfalt", 1, "int asfaltlevel1yildiz=3", "int Altin=100");
		Bekle (17.2f);
		Araba ().frenBasildi ();
		Adimlar ("5");
		Assert.Equal ("Stage Complete !", Goster ("UI/levelBitis/durum"));
		Assert.Equal ("2", Goster ("UI/levelBitis/altin"));
		Assert.Equal (102, PlayerPrefs.GetInt ("Altin"));
		Assert.Equal (3, PlayerPrefs.GetInt ("asfaltlevel1yildiz"));
		Assert.Equal ("doluYildiz", Goster ("UI/levelBitis/yildizlar/1"));
		Assert.Equal ("bosYildiz", Goster ("UI/levelBitis/yildizlar/2"));
		// Starting from 1 saved star, a 2-star stop pays 20 gold and saves 2.
		Yaris ("level", "asfalt", 1, "int asfaltlevel1yildiz=1", "int Altin=100");
		Bekle (15.5f);
		Araba ().frenBasildi ();
		Adimlar ("5");
		Assert.Equal ("20", Goster ("UI/levelBitis/altin"));
		Assert.Equal (2, PlayerPrefs.GetInt ("asfaltlevel1yildiz"));
	}

	[Fact]
	public void YildizsizDurusBasarisizSayilirErkenIpucuUcKez () {
		// tutorialErken=2 shows the early-stop hint, and pressing it raises the count to 3. At 3
		// the hint no longer appears.
		Yaris ("level", "asfalt", 1, "int tutorialErken=2");
		Bekle (22);
		Araba ().frenBasildi ();
		Adimlar ("5");
		Assert.Equal ("tutorialErken", Goster ("UI/tutorialErken"));
		Assert.Null (Goster ("UI/levelBitis/durum"));
		Adimlar ("oyunKurucu.tutorialErkenBasildi", "1");
		Assert.Equal (3, PlayerPrefs.GetInt ("tutorialErken"));
		// A stop 22 from the finish earns no star, so the stage fails with 0 gold and no next
		// button.
		Assert.Equal ("Stage Failed !", Goster ("UI/levelBitis/durum"));
		Assert.Equal ("0", Goster ("UI/levelBitis/altin"));
		Assert.Null (Goster ("UI/levelBitis/sonraki"));
		Yaris ("level", "asfalt", 1, "int tutorialErken=3");
		Bekle (22);
		Araba ().frenBasildi ();
		Adimlar ("5");
		Assert.Null (Goster ("UI/tutorialErken"));
		Assert.Equal ("Stage Failed !", Goster ("UI/levelBitis/durum"));
	}

	[Fact]
	public void UcurumdanDusenGecIpucunuGosterirTamEkranReklamMaxSayidaGelir () {
		Yaris ("level", "asfalt", 1, "int tutorialGec=0");
		reklamTamEkran reklam = Obje ("reklam").GetComponent<reklamTamEkran> ();
		// With toplamReklam at 3, this failure shows an interstitial, resets the count to 0 and
		// sets maxSayi to 5.
		reklam.toplamReklam = 3;
		// Without braking, the car falls within 15 seconds and the late hint appears; pressing it
		// saves tutorialGec=1.
		Adimlar ("15");
		Assert.Equal ("tutorialGec", Goster ("UI/tutorialGec"));
		Adimlar ("oyunKurucu.tutorialGecBasildi", "3");
		Assert.Equal (1, PlayerPrefs.GetInt ("tutorialGec"));
		Assert.Equal ("Stage Failed !", Goster ("UI/levelBitis/durum"));
		Assert.Contains ("InterstitialAd.Show", cikti.ToString ());
		Assert.Equal (0, reklam.toplamReklam);
		Assert.Equal (5, reklam.maxSayi);
	}

	[Fact]
	public void DurdurMenuTekrarSonrakiVeYenidenBasla () {
		Yaris ("level", "asfalt", 1, "int tutorialLevel=1");
		// Pausing sets timeScale to 0. From level 1, "next" saves 2 and shows "  3". From level 9
		// it returns to the menu's level menu instead.
		Adimlar ("UI.pauseBasildi");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Obje ("UI/pauseMenu").activeSelf);
		Adimlar ("UI.sonrakiBasildi", "0.2");
		Assert.Equal (2, PlayerPrefs.GetInt ("level"));
		Assert.Equal ("  3", Goster ("UI/oyunIci/level/deger"));
		PlayerPrefs.SetInt ("level", 9);
		Adimlar ("UI.sonrakiBasildi", "0.2");
		Assert.Equal ("menu", Application.loadedLevelName);
		Assert.True (Obje ("levelMenu").activeInHierarchy);
		Yaris ("level", "asfalt", 1);
		// In game, the back step opens the pause menu. tekrarBasildi resets skor to 0, and the
		// car's restart brings timeScale back to 1.3.
		Adimlar ("geri");
		Assert.True (Obje ("UI/pauseMenu").activeSelf);
		Adimlar ("yenidenBasla.basildi", "0.2");
		Assert.Equal ("oyun", Application.loadedLevelName);
		Assert.False (Obje ("UI/pauseMenu").activeSelf);
		PlayerPrefs.SetInt ("skor", 50);
		Adimlar ("UI.tekrarBasildi", "0.2");
		Assert.Equal (0, PlayerPrefs.GetInt ("skor"));
		Adimlar ("arac1(Clone).restartBasildi", "0.2");
		Assert.Equal (1.3f, Time.timeScale);
		Adimlar ("arac1(Clone).geriBasildi", "0.2");
		Assert.Equal ("menu", Application.loadedLevelName);
		Yaris ("level", "asfalt", 1);
		Adimlar ("UI.pauseBasildi", "UI.menuBasildi", "0.2");
		Assert.True (Obje ("levelMenu").activeInHierarchy);
		ScriptHatasiYok ();
	}

	[Fact]
	public void IlkAsfaltLevelTutorialiSiraylaIlerlerVeLeveliBireTasir () {
		// Level 0 of asfalt runs a fixed tutorial. The early and late hints are set to 3 so they
		// stay out of the way.
		Yaris ("level", "asfalt", 0, "int tutorialErken=3", "int tutorialGec=3");
		Adimlar ("3.5");
		Assert.Equal ("tutorial1", Goster ("UI/tutorial1"));
		Assert.Equal (0, Time.timeScale);
		Adimlar ("oyunKurucu.tutorial1Basildi");
		// Waits up to 600 frames for each tutorial panel. The brake trigger stays disabled until
		// the second panel is answered.
		for (int i = 0; i < 600 && Goster ("UI/tutorial2") == null; i++) EngineHost.Frame ();
		Assert.False (Obje ("frenButon").GetComponent<EventTrigger> ().enabled);
		// Braking too early after the second panel shows tutorialYanlis, which is gone again
		// within 0.8 s.
		Adimlar ("oyunKurucu.tutorial2Basildi", "frenButon.OnPointerDown");
		Assert.Equal ("tutorialYanlis", Goster ("UI/tutorialYanlis"));
		Adimlar ("0.8");
		Assert.Null (Goster ("UI/tutorialYanlis"));
		for (int i = 0; i < 600 && Goster ("UI/tutorial3") == null; i++) EngineHost.Frame ();
		// The third panel appears once the car is within 14. Finishing saves 3 stars, and closing
		// the end panel moves the saved level to 1.
		Assert.True (Araba ().mesafe <= 14);
		Adimlar ("oyunKurucu.tutorial3Basildi", "4");
		Assert.Equal ("tutorialBitis", Goster ("UI/tutorialBitis"));
		Assert.Equal (3, PlayerPrefs.GetInt ("asfaltlevel0yildiz"));
		Adimlar ("oyunKurucu.tutorialBitisBasildi", "4");
		Assert.Equal (1, PlayerPrefs.GetInt ("level"));
		Assert.Null (Goster ("UI/tutorial1"));
		ScriptHatasiYok ();
	}

	[Fact]
	public void ColHaritasiFrenSorusuYanitlanincayaKadarBekletir () {
		Yaris ("level", "col", 1);
		// The col question keeps timeScale at 0, and the car does not move during the "1" step.
		Adimlar ("0.3");
		Assert.Equal (0, Time.timeScale);
		string soru = Goster ("UI/colFrenKisa") ?? Goster ("UI/colFrenUzun");
		Assert.NotNull (soru);
		float x = Araba ().transform.position.x;
		Adimlar ("1");
		Assert.Equal (x, Araba ().transform.position.x);
		// The profile is read before answering. It must match the question shown and stay the same
		// after the answer resumes the race at 1.3.
		RearWheelDrive.colMesafesi secilen = Araba ().colMesafesiDeger;
		Adimlar (soru == "colFrenKisa" ? "oyunKurucu.colFrenMesafesiKısaBasildi" : "oyunKurucu.colFrenMesafesiUzunBasildi", "1");
		Assert.Equal (1.3f, Time.timeScale);
		Assert.Null (Goster ("UI/" + soru));
		Assert.True (Araba ().transform.position.x > x);
		Assert.Equal (secilen, Araba ().colMesafesiDeger);
		Assert.Equal (soru == "colFrenKisa" ? RearWheelDrive.colMesafesi.Kısa : RearWheelDrive.colMesafesi.Uzun, secilen);
	}

	[Fact]
	public void OyunTutorialPaneliAcilirDevamVeGeriIleKapanir () {
		// dil=1 picks the TR image. The panel pauses the game, continue restores 1.3, and the back
		// step closes it.
		Yaris ("level", "asfalt", 1, "int dil=1");
		Adimlar ("tutorialButon.basildi");
		Assert.Equal ("tutorialLevelTR", Goster ("UI/tutorialOyun/resim"));
		Assert.Equal (0, Time.timeScale);
		Adimlar ("tutorialButon.devamBasildi");
		Assert.Null (Goster ("UI/tutorialOyun/resim"));
		Assert.Equal (1.3f, Time.timeScale);
		Adimlar ("tutorialButon.basildi", "geri");
		Assert.Null (Goster ("UI/tutorialOyun/resim"));
	}

	[Fact]
	public void OyunIciAyarlarMuzigiVeSesiAcipKapatir () {
		Yaris ("level", "asfalt", 1, "int muzik=1", "int ses=1");
		// The settings are reached from the pause menu. Music and sound switch off and back on,
		// and usBasildi saves birim=1.
		Adimlar ("UI.pauseBasildi", "ayarlar.muzikBasildi", "ayarlar.sesBasildi", "ayarlar.usBasildi");
		Assert.Equal (0, PlayerPrefs.GetInt ("muzik"));
		Assert.True (Obje ("muzik").GetComponent<AudioSource> ().mute);
		Assert.Equal ("kapali", Goster ("pauseMenu/ayarlar/muzik/anahtar"));
		Assert.Equal (0, PlayerPrefs.GetInt ("ses"));
		Assert.Equal (1, PlayerPrefs.GetInt ("birim"));
		Adimlar ("ayarlar.muzikBasildi", "ayarlar.sesBasildi");
		Assert.Equal (1, PlayerPrefs.GetInt ("muzik"));
		Assert.False (Obje ("muzik").GetComponent<AudioSource> ().mute);
		Assert.Equal ("acik", Goster ("pauseMenu/ayarlar/muzik/anahtar"));
		Assert.Equal (1, PlayerPrefs.GetInt ("ses"));
		ScriptHatasiYok ();
	}

	[Theory]
	[InlineData (false, "Stage Failed !")]
	[InlineData (true, "Stage Complete !")]
	public void KayaArabayiZiplatirPisteInerYarisBiter (bool fren, string durum) {
		// Unlocks toprak, skips the tutorials and gives one star to toprak levels 0–8, so grid/10
		// (level 9) can be opened.
		Baslat (new[] { "int toprakAcik=1", "int tutorialLevel=1", "int tutorialGec=3", "int tutorialErken=3" }.Concat (Enumerable.Range (0, 9).Select (i => "int topraklevel" + i + "yildiz=1")).ToArray ());
		Adimlar ("menuKontrol.oynaBasildi", "3", "bolgeSecme.bolgeTiklandi:toprak", "grid/10.OnPointerClick", "1");
		GameObject efekt = Obje ("particleCollider");
		// At the start one of the two particle children plays and every emitter emits.
		Assert.True (efekt.transform.GetChild (0).GetComponent<ParticleSystem> ().isPlaying || efekt.transform.GetChild (1).GetComponent<ParticleSystem> ().isPlaying);
		Assert.True (Obje ("particle").transform.Cast<Transform> ().All (t => t.GetComponent<EllipsoidParticleEmitter> ().emit));
		Rigidbody rb = Araba ().GetComponent<Rigidbody> ();
		float hizX = rb.velocity.x;
		// Near the rock the car gains vertical speed, its horizontal speed changes, the rock
		// effect plays and the emitters stop.
		Bekle (70);
		Assert.True (Obje ("kayalik").transform.GetChild (1).GetComponent<ParticleSystem> ().isPlaying);
		Assert.NotEqual (0, rb.velocity.y);
		Assert.NotEqual (hizX, rb.velocity.x);
		Assert.True (Obje ("particle").transform.Cast<Transform> ().All (t => !t.GetComponent<EllipsoidParticleEmitter> ().emit));
		// After landing, vertical speed is back to 0 and every wheel collision reports contact.
		Bekle (50);
		Assert.Equal (0, rb.velocity.y);
		Assert.True (Araba ().GetComponentsInChildren<collisionEvent> ().All (c => c.degiyor));
		if (fren) {
			// Braking at 21.5 earns the third star. Without braking, the car does not stop in time
			// and the stage fails.
			Bekle (21.5f);
			Adimlar ("frenButon.OnPointerDown");
		}
		Adimlar ("15");
		Assert.Equal (durum, Goster ("UI/levelBitis/durum"));
		if (fren) Assert.Equal ("doluYildiz", Goster ("UI/levelBitis/yildizlar/3"));
		ScriptHatasiYok ();
	}
}
