/*
 * Drives the menu scene through named steps and checks what it shows. Each test writes its own
 * PlayerPrefs lines through Baslat, then runs handler steps and waits through Adimlar. It reads
 * results back from the readout with Goster, from live objects with Obje, and from printed output
 * in cikti. The tests cover the gold display, high-score reporting, region unlocks by gold or
 * purchase, and level-grid stars and locks. They also cover challenge gating, the online and cash
 * entry buttons, the settings toggles and back-button navigation.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTestleri : OyunTesti {

	[Fact]
	public void AnaMenuAltinYuksekSkorMuzikLogoVeGeriTusu () {
		// Each pref line is "type name=value". Here skor=40 and onlineToplam=3 must read 0 again
		// after start, muzik=0 must leave the music source muted, and dil=1 must pick the TR logo.
		Baslat ("int Altin=150", "int yuksekSkor=77", "int skor=40", "int onlineToplam=3", "int muzik=0", "int dil=1");
		Assert.Equal ("150", Goster ("Canvas/ortak/altinText"));
		// The saved high score of 77 is reported through Social when the menu starts.
		Assert.Contains ("Social.ReportScore YOUR_LEADERBOARD_ID 77", cikti.ToString ());
		Assert.Equal (0, PlayerPrefs.GetInt ("skor"));
		Assert.Equal (0, PlayerPrefs.GetInt ("onlineToplam"));
		Assert.True (Obje ("muzik").GetComponent<AudioSource> ().mute);
		Assert.Equal ("logoTR", Goster ("Canvas/anaMenu/logo"));
		// The exit panel appears only after the back step on the main menu, not at start.
		Assert.Null (Goster ("Canvas/cikis"));
		Adimlar ("geri");
		Assert.Equal ("cikisPanel", Goster ("Canvas/cikis"));
		ScriptHatasiYok ();
	}

	[Fact]
	public void OynaArabayiGotururBolgeEkraniniAcarArabayiGeriKoyar () {
		Baslat ();
		Transform araba = Obje ("menuAraba").transform;
		// Half a second after play, the menu car has moved past x 400 and the logo is gone. Three
		// more seconds later the region screen is up, and the car sits back at exactly 400,
		// inactive.
		Adimlar ("menuKontrol.oynaBasildi", "0.5");
		Assert.True (araba.position.x > 400);
		Assert.Null (Goster ("Canvas/anaMenu/logo"));
		Adimlar ("3");
		Assert.NotNull (Goster ("Canvas/bolgeSecme/asfalt"));
		Assert.Equal (400, araba.position.x);
		Assert.False (araba.gameObject.activeInHierarchy);
	}

	[Fact]
	public void AcikBolgeLevelMenusunuPlatformuylaAcarVeOlayiBirKezYazar () {
		// toprakAcik=1 marks toprak as open, so clicking it opens the level menu with the toprak
		// platform shown and asfalt hidden.
		Baslat ("int toprakAcik=1");
		Adimlar ("menuKontrol.oynaBasildi", "3", "bolgeSecme.bolgeTiklandi:toprak");
		Assert.Equal ("2", Goster ("Canvas/levelMenu/levelDeger"));
		Assert.True (Obje ("platformTuru/toprak").activeInHierarchy);
		Assert.False (Obje ("platformTuru/asfalt").activeSelf);
		// Going back and clicking toprak again must not log the unlock a second time:
		// Assert.Single counts the trimmed output lines.
		Adimlar ("menuKontrol.geriBasildi:levelSecenek", "bolgeSecme.bolgeTiklandi:toprak");
		Assert.Single (cikti.ToString ().Split ('\n'), s => s.Trim () == "Unlocked Stage toprak");
		ScriptHatasiYok ();
	}

	[Fact]
	public void KilitliBolgeAltinYetinceAcilirYetmezseKirmiziYanar () {
		Baslat ("int Altin=150");
		// With 150 gold, kar cannot be bought: the panel turns red and the gold stays at 150.
		// Toprak can be bought: the panel turns green and the display drops from 150 to 50, so
		// toprak costs 100 here.
		Adimlar ("menuKontrol.oynaBasildi", "3", "bolgeSecme.bolgeTiklandi:kar", "bolgeAcma.altinAcma");
		Image panel = Obje ("bolgeAcma").GetComponent<Image> ();
		Assert.Equal (Color.red, panel.color);
		Assert.Equal (150, ObscuredPrefs.GetInt ("Altin"));
		Adimlar ("1", "bolgeSecme.bolgeTiklandi:toprak", "bolgeAcma.altinAcma");
		Assert.Equal (Color.green, panel.color);
		Assert.Equal ("50", Goster ("Canvas/ortak/altinText"));
		// After the "1" step the unlock is saved as toprakAcik=1 and the panel closes. Only
		// toprak's lock icon disappears; kar's stays.
		Adimlar ("1");
		Assert.Equal (1, PlayerPrefs.GetInt ("toprakAcik"));
		Assert.Null (Goster ("Canvas/bolgeSecme/bolgeAcma"));
		Assert.Null (Goster ("Canvas/bolgeSecme/toprak/kilit"));
		Assert.Equal ("kilit", Goster ("Canvas/bolgeSecme/kar/kilit"));
		ScriptHatasiYok ();
	}

	[Fact]
	public void SatinAlmaOdenmedikceBolgeKilitliKalir () {
		Baslat ();
		// The cash unlock shows red and saves nothing while Unibiller reports unpaid. Dispose sets
		// it back to unpaid after every test.
		Adimlar ("menuKontrol.oynaBasildi", "3", "bolgeSecme.bolgeTiklandi:col", "bolgeAcma.paraAcma");
		Assert.Equal (Color.red, Obje ("bolgeAcma").GetComponent<Image> ().color);
		Adimlar ("1");
		Assert.Equal (0, PlayerPrefs.GetInt ("colAcik"));
		Unibill.Unibiller.SetPaid (true);
		Adimlar ("bolgeAcma.paraAcma", "1");
		Assert.Equal (1, PlayerPrefs.GetInt ("colAcik"));
		Assert.Null (Goster ("Canvas/bolgeSecme/col/kilit"));
		Assert.Contains ("Unlocked Stage Cash col", cikti.ToString ());
	}

	[Fact]
	public void LevelIzgarasiYildizKilitVeTutorial () {
		// Grid cells count from 1. grid/1 is level 0 with 3 stars and grid/2 is level 1 with 1
		// star. grid/3 is open after the last starred level, and grid/4 is locked and has no star
		// row.
		Baslat ("int asfaltlevel0yildiz=3", "int asfaltlevel1yildiz=1", "int dil=1");
		Adimlar ("menuKontrol.oynaBasildi", "3", "bolgeSecme.bolgeTiklandi:asfalt");
		Assert.Equal ("tutorialLevelTR", Goster ("Canvas/levelMenu/tutorialLevel"));
		Adimlar ("levelMenu.tutorialDevam");
		Assert.Null (Goster ("Canvas/levelMenu/tutorialLevel"));
		Assert.Equal ("1", Goster ("Canvas/levelMenu/levelDeger"));
		Assert.Equal ("doluYildiz", Goster ("grid/1/yildizlar/3"));
		Assert.Equal ("doluYildiz", Goster ("grid/2/yildizlar/1"));
		Assert.Equal ("bosYildiz", Goster ("grid/2/yildizlar/2"));
		Assert.Equal ("kilitsiz", Goster ("grid/3"));
		Assert.Equal ("kilitli", Goster ("grid/4"));
		Assert.Null (Goster ("grid/4/yildizlar/1"));
		// Clicking a locked cell leaves the menu scene loaded.
		Adimlar ("grid/4.OnPointerClick");
		Assert.Equal ("menu", Application.loadedLevelName);
		// Reopened, the grid is redrawn and the tutorial stays closed until its button.
		Adimlar ("menuKontrol.geriBasildi:levelSecenek", "bolgeSecme.bolgeTiklandi:asfalt");
		Assert.Null (Goster ("Canvas/levelMenu/tutorialLevel"));
		Assert.Equal ("kilitli", Goster ("grid/4"));
		// Once the tutorial has been continued, it opens again only from its own button.
		Adimlar ("levelMenu.tutorialBasildi");
		Assert.Equal ("tutorialLevelTR", Goster ("Canvas/levelMenu/tutorialLevel"));
		ScriptHatasiYok ();
	}

	[Fact]
	public void LevelButonuLeveliKaydederVeOyunuAcar () {
		// tutorialLevel=1 keeps the tutorial panel away, so the grid click goes straight through.
		// grid/1 saves level 0 with mode "level", and the game then shows the level as "  1".
		Baslat ("int tutorialLevel=1");
		Adimlar ("menuKontrol.oynaBasildi", "3", "bolgeSecme.bolgeTiklandi:asfalt", "grid/1.OnPointerClick", "0.5");
		Assert.Equal (0, PlayerPrefs.GetInt ("level"));
		Assert.Equal ("level", PlayerPrefs.GetString ("mod"));
		Assert.Equal ("oyun", Application.loadedLevelName);
		Assert.Equal ("  1", Goster ("UI/oyunIci/level/deger"));
	}

	[Fact]
	public void MucadeleBesAsfaltYildiziOlmadanEngellenir () {
		// Four asfalt levels with one star each still leave the challenge blocked. Giving level 4
		// two stars lets it open.
		Baslat ("int asfaltlevel0yildiz=1", "int asfaltlevel1yildiz=1", "int asfaltlevel2yildiz=1", "int asfaltlevel3yildiz=1");
		Adimlar ("menuKontrol.sonsuzBasildi");
		Assert.Equal ("mucadeleEngel", Goster ("Canvas/mucadeleEngel"));
		Adimlar ("menuKontrol.sonsuzEngelKapat");
		Assert.Null (Goster ("Canvas/mucadeleEngel"));
		PlayerPrefs.SetInt ("asfaltlevel4yildiz", 2);
		Adimlar ("menuKontrol.sonsuzBasildi", "3");
		Assert.Null (Goster ("Canvas/mucadeleEngel"));
		// No dil pref is written here, so the English challenge tutorial is shown.
		Assert.Equal ("tutorialChallengeEN", Goster ("Canvas/sonsuzMenu/tutorialSonsuz"));
		Adimlar ("sonsuzMenu.tutorialDevam", "menuKontrol.geriBasildi:sonsuzSecenek", "menuKontrol.sonsuzBasildi", "3");
		Assert.True (Obje ("sonsuzMenu").activeInHierarchy);
		Assert.Null (Goster ("Canvas/sonsuzMenu/tutorialSonsuz"));
	}

	[Fact]
	public void SonsuzModOyunuAcar () {
		Baslat ("int tutorialSonsuz=1");
		// The endless menu is activated directly, so this test does not pass through the star
		// check used above.
		Obje ("Canvas").transform.Find ("sonsuzMenu").gameObject.SetActive (true);
		Adimlar ("menuKontrol.sonsuzTekBasildi", "0.5");
		Assert.Equal ("sonsuz", PlayerPrefs.GetString ("mod"));
		Assert.Equal ("oyun", Application.loadedLevelName);
		// Endless mode shows no level value, and its score starts at "0".
		Assert.Null (Goster ("UI/oyunIci/level/deger"));
		Assert.Equal ("0", Goster ("UI/oyunIci/skorUI/skorText/deger"));
	}

	[Fact]
	public void OnlineTurnuvaNextpeerIleOyunuAcar () {
		Baslat ();
		// The online button starts the first of five runs, shown as "1/5".
		Adimlar ("menuKontrol.sonsuzCokBasildi", "0.5");
		Assert.Equal ("online", PlayerPrefs.GetString ("mod"));
		Assert.Equal ("oyun", Application.loadedLevelName);
		Assert.Equal ("1/5", Goster ("UI/oyunIci/multiplayerKalan"));
	}

	[Fact]
	public void CashPlayOdenmemisOyunBulmazOdenmisOyunuTohumuylaAcar () {
		Baslat ();
		// With no paid game set, the cash button leaves the menu loaded. After SetPaidGame(4242)
		// it loads the game with oyunID "4242" as a string and mode "online". Dispose resets the
		// paid game to 0.
		Adimlar ("menuKontrol.cashPlayBasildi", "0.5");
		Assert.Equal ("menu", Application.loadedLevelName);
		Cashplay.Client.SetPaidGame (4242);
		Adimlar ("menuKontrol.cashPlayBasildi", "0.5");
		Assert.Equal ("oyun", Application.loadedLevelName);
		cashPlayKurulum cash = Obje ("cashPlayManager").GetComponent<cashPlayKurulum> ();
		Assert.True (cash.cashPlaySecildi);
		Assert.Equal ("4242", cash.oyunID);
		Assert.Equal ("online", PlayerPrefs.GetString ("mod"));
	}

	[Fact]
	public void SiralamaBasarilarVeDegerlendirme () {
		Baslat ();
		// Each of the three buttons leaves a line in the printed output.
		Adimlar ("menuKontrol.leaderboardBasildi", "menuKontrol.basarilarBasildi", "menuKontrol.rateUSBasildi");
		string yazi = cikti.ToString ();
		Assert.Contains ("Social.ShowLeaderboardUI", yazi);
		Assert.Contains ("Social.ShowAchievementsUI", yazi);
		Assert.Contains ("OpenURL: market://details?id=com.qualerel.carbreak", yazi);
	}

	[Fact]
	public void AyarlarHerSecenegiIkiYondeDegistirir () {
		Baslat ("int muzik=1", "int ses=1");
		// Turning music off saves 0, shows the switch as "kapali" on a "panelKapali" panel, and
		// moves the knob to x -75. Turning it on again moves the knob to +75.
		Adimlar ("menuKontrol.ayarlarBasildi", "ayarlar.muzikBasildi");
		Assert.Equal (0, PlayerPrefs.GetInt ("muzik"));
		Assert.Equal ("kapali", Goster ("ayarlar/panel/muzik/anahtar"));
		Assert.Equal ("panelKapali", Goster ("ayarlar/panel/muzik"));
		Assert.Equal (-75, Obje ("ayarlar/panel/muzik/anahtar").transform.localPosition.x);
		// The mute is applied only after the "0.3" step, not in the same call.
		Adimlar ("0.3");
		Assert.True (Obje ("muzik").GetComponent<AudioSource> ().mute);
		Adimlar ("ayarlar.muzikBasildi", "ayarlar.sesBasildi");
		Assert.Equal (1, PlayerPrefs.GetInt ("muzik"));
		Assert.Equal ("acik", Goster ("ayarlar/panel/muzik/anahtar"));
		Assert.Equal (75, Obje ("ayarlar/panel/muzik/anahtar").transform.localPosition.x);
		Assert.Equal (0, PlayerPrefs.GetInt ("ses"));
		Assert.Equal ("kapali", Goster ("ayarlar/panel/ses/anahtar"));
		// usBasildi saves birim=1 and whitens FT while M stays another colour. metrikBasildi then
		// saves 0 and whitens M.
		Adimlar ("ayarlar.sesBasildi", "ayarlar.usBasildi");
		Assert.Equal (1, PlayerPrefs.GetInt ("ses"));
		Assert.Equal (1, PlayerPrefs.GetInt ("birim"));
		Assert.Equal (Color.white, Obje ("ayarlar/panel/birim/FT").GetComponent<Image> ().color);
		Assert.NotEqual (Color.white, Obje ("ayarlar/panel/birim/M").GetComponent<Image> ().color);
		// The language buttons switch Localization.instance as well as the button colour. English
		// saves dil=0.
		Adimlar ("ayarlar.metrikBasildi", "ayarlar.turkceBasildi");
		Assert.Equal (0, PlayerPrefs.GetInt ("birim"));
		Assert.Equal (Color.white, Obje ("ayarlar/panel/birim/M").GetComponent<Image> ().color);
		Assert.Equal ("Turkish", Localization.instance.currentLanguage);
		Assert.Equal (Color.white, Obje ("ayarlar/panel/dil/TR").GetComponent<Image> ().color);
		Adimlar ("ayarlar.ingilizceBasildi");
		Assert.Equal (0, PlayerPrefs.GetInt ("dil"));
		Assert.Equal ("English", Localization.instance.currentLanguage);
		// The close button removes the settings panel from the readout.
		Adimlar ("ayarlar.carpiBasildi");
		Assert.Null (Goster ("ayarlar/panel/dil/TR"));
		ScriptHatasiYok ();
	}

	[Fact]
	public void GeriLevelMenusundenBolgeyeBolgedenAnaMenuyeAyarlarVeTutorialOnce () {
		// The back step closes one layer at a time, in this order: the level tutorial, then
		// settings over the level menu, then the level menu back to regions, then regions back to
		// the main menu. The main menu comes back with its moving objects active and no exit
		// panel.
		Baslat ();
		Adimlar ("menuKontrol.oynaBasildi", "3", "bolgeSecme.bolgeTiklandi:asfalt");
		Assert.NotNull (Goster ("Canvas/levelMenu/tutorialLevel"));
		Adimlar ("geri");
		Assert.Null (Goster ("Canvas/levelMenu/tutorialLevel"));
		Assert.True (Obje ("levelMenu").activeInHierarchy);
		Adimlar ("menuKontrol.ayarlarBasildi", "geri");
		Assert.Null (Obje ("ayarlar"));
		Assert.True (Obje ("levelMenu").activeInHierarchy);
		Adimlar ("geri");
		Assert.Null (Obje ("levelMenu"));
		Assert.NotNull (Goster ("Canvas/bolgeSecme/asfalt"));
		Adimlar ("geri");
		Assert.Null (Obje ("bolgeSecme"));
		Assert.NotNull (Goster ("Canvas/anaMenu/logo"));
		Assert.True (Obje ("hareketliObjeler").activeSelf);
		Assert.Null (Goster ("Canvas/cikis"));
		ScriptHatasiYok ();
	}
}
