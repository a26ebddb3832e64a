/*
 * Runs endless, online and cash races in the "oyun" scene to their finish and checks scores,
 * prefs, printed output and the Nextpeer and Cashplay clients. A race starts through Yaris,
 * YarisAc or menu steps. Bitir then runs frames until oyunKontrol marks the finish as handled.
 * FrenMesafesi measures how far a car runs on after braking, so a later run can stop inside the
 * scoring window. Sunucu points http_proxy at a local listener that answers 200, and Baglanti
 * waits until the game sees a connection.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class SonsuzOnlineTestleri : OyunTesti {

	/// <summary>Frames until the car has stopped or fallen and the finish has been handled.</summary>
	void Bitir () {
		// At most 1500 frames; the "0.3" step afterwards lets the finish screens settle.
		for (int i = 0; i < 1500 && !Obje ("oyunKurucu").GetComponent<oyunKontrol> ().bitisKontrolBool; i++) EngineHost.Frame ();
		Adimlar ("0.3");
	}

	/// <summary>How far this seed's car and road run on after the brake, found by braking once far out.</summary>
	float FrenMesafesi (params string[] prefs) {
		// Braking 40 out keeps the car well clear of the finish. The result is the distance before
		// braking minus the distance after the stop.
		Yaris ("sonsuz", "asfalt", 0, prefs);
		Bekle (40);
		float basla = Mesafe ();
		Araba ().frenBasildi ();
		Bitir ();
		return basla - Mesafe ();
	}

	[Fact]
	public void SonsuzPenceredeDurusSkoruEklerSonrakiKosuyaGecer () {
		float fren = FrenMesafesi ("int tutorialSonsuz=1");
		Baslat ("int tutorialSonsuz=1");
		PlayerPrefs.SetInt ("skor", 40);
		YarisAc ("sonsuz", "asfalt", 0);
		// Braking fren+5 out leaves the car about 5 from the finish.
		Bekle (fren + 5);
		Araba ().frenBasildi ();
		Bitir ();
		float mesafe = Araba ().mesafe;
		// Mirrors the expected score. For example, a stop at 5 earns 10 + (90 − 45) = 55.
		int kazanilan = Mathf.RoundToInt (10 + (90 - mesafe * 9));
		Assert.Equal (kazanilan.ToString (), Goster ("UI/basarili/kazanilanSkor"));
		Assert.Equal (40 + kazanilan, PlayerPrefs.GetInt ("skor"));
		// Two seconds later the result is gone and the HUD carries 40 plus the earned score into
		// the next run. tekrarBasildi then starts over at 0.
		Adimlar ("2");
		Assert.Null (Goster ("UI/basarili/kazanilanSkor"));
		Assert.Equal ((40 + kazanilan).ToString (), Goster ("UI/oyunIci/skorUI/skorText/deger"));
		Adimlar ("UI.tekrarBasildi", "0.2");
		Assert.Equal ("0", Goster ("UI/oyunIci/skorUI/skorText/deger"));
	}

	[Fact]
	public void SonsuzBitisYuksekSkorYeniRekorVeSiralama () {
		Baslat ("int tutorialSonsuz=1", "int yuksekSkor=60");
		// A start score of 90 beats the saved 60, so the record is updated and reported. The
		// second run ends at 30 and leaves 60 with no record mark.
		PlayerPrefs.SetInt ("skor", 90);
		YarisAc ("sonsuz", "asfalt", 0);
		Bitir ();
		Assert.Equal ("90", Goster ("UI/sonsuzBitis/skor"));
		Assert.Equal ("90", Goster ("UI/sonsuzBitis/yuksekSkor"));
		Assert.Equal ("yeniRekor", Goster ("UI/sonsuzBitis/yeniRekor"));
		Assert.Equal (90, PlayerPrefs.GetInt ("yuksekSkor"));
		Assert.Contains ("Social.ReportScore LEADERBOARD_ID_PLACEHOLDER 90", cikti.ToString ());
		// Offline, no video is offered and the finish is logged at once.
		Assert.False (Obje ("videoluReklamPanel") != null);
		Assert.Contains ("sonsuz Game Finished", cikti.ToString ());
		Baslat ("int tutorialSonsuz=1", "int yuksekSkor=60");
		PlayerPrefs.SetInt ("skor", 30);
		YarisAc ("sonsuz", "asfalt", 0);
		Bitir ();
		Assert.Equal ("60", Goster ("UI/sonsuzBitis/yuksekSkor"));
		Assert.Null (Goster ("UI/sonsuzBitis/yeniRekor"));
	}

	/// <summary>A server on this machine that answers every request with 200, for the connection check.</summary>
	static TcpListener Sunucu () {
		// Port 0 lets the system pick a free port, which then replaces the closed port 9 set by
		// the base constructor.
		TcpListener dinleyici = new TcpListener (IPAddress.Loopback, 0);
		dinleyici.Start ();
		Task.Run (() => {
			try {
				// Each connection gets one read of the request and a fixed 200 reply. Once the
				// listener is stopped, AcceptTcpClient throws, and the empty catch ends the loop.
				while (true)
					using (TcpClient istemci = dinleyici.AcceptTcpClient ()) {
						NetworkStream akis = istemci.GetStream ();
						akis.Read (new byte[4096], 0, 4096);
						byte[] cevap = Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
						akis.Write (cevap, 0, cevap.Length);
					}
			} catch (Exception) { }
		});
		Environment.SetEnvironmentVariable ("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)dinleyici.LocalEndpoint).Port);
		return dinleyici;
	}

	void Baglanti () {
		oyunKontrol kontrol = Obje ("oyunKurucu").GetComponent<oyunKontrol> ();
		// Up to 200 rounds of a 10 ms sleep and one frame, giving the background check time to
		// answer.
		for (int i = 0; i < 200 && !kontrol.internetDurumu; i++) { Thread.Sleep (10); EngineHost.Frame (); }
		Assert.True (kontrol.internetDurumu);
	}

	[Fact]
	public void OdulluVideoSkoruKoruyarakYenidenBaslatirBirKezSunulur () {
		TcpListener sunucu = Sunucu ();
		try {
			Baslat ("int tutorialSonsuz=1");
			PlayerPrefs.SetInt ("skor", 70);
			YarisAc ("sonsuz", "asfalt", 0);
			Baglanti ();
			Bitir ();
			Assert.NotNull (Obje ("videoluReklamPanel"));
			// Watching the video restarts the run with the score of 70 kept and saves
			// videoluReklam=1. The next finish offers no video and shows 70 directly.
			Adimlar ("videoluReklam.Basildi", "0.2");
			Assert.Contains ("Video Finished", cikti.ToString ());
			Assert.Equal (1, PlayerPrefs.GetInt ("videoluReklam"));
			Assert.Null (Goster ("UI/sonsuzBitis/skor"));
			Assert.Equal ("70", Goster ("UI/oyunIci/skorUI/skorText/deger"));
			Baglanti ();
			Bitir ();
			Assert.Null (Obje ("videoluReklamPanel"));
			Assert.Equal ("70", Goster ("UI/sonsuzBitis/skor"));
			// A fresh race is started so the offer appears once more; the exit button closes it,
			// leaves videoluReklam at 0 and logs the finish.
			Yaris ("sonsuz", "asfalt", 0, "int tutorialSonsuz=1");
			Baglanti ();
			Bitir ();
			Adimlar ("videoluReklam.cikisBasildi");
			Assert.Null (Obje ("videoluReklamPanel"));
			Assert.Equal (0, PlayerPrefs.GetInt ("videoluReklam"));
			Assert.Contains ("InGame/sonsuz - sonsuz Game Finished", cikti.ToString ());
		} finally {
			sunucu.Stop ();
		}
	}

	[Fact]
	public void OnlineTurBesKosuSayarSonuncuSkoruGonderirMucadeleyeDoner () {
		Baslat ();
		Adimlar ("menuKontrol.sonsuzCokBasildi", "0.2");
		Assert.Equal ("1/5", Goster ("UI/oyunIci/multiplayerKalan"));
		Bitir ();
		Assert.Equal (1, PlayerPrefs.GetInt ("onlineToplam"));
		// Nextpeer keeps scores as uint, hence the cast.
		Assert.Contains ((uint)PlayerPrefs.GetInt ("skor"), Nextpeer.ReportedScores);
		Adimlar ("2");
		Assert.Equal ("2/5", Goster ("UI/oyunIci/multiplayerKalan"));
		// Runs 2 to 4 go the same way; the fifth ends the round.
		PlayerPrefs.SetInt ("onlineToplam", 4);
		PlayerPrefs.SetInt ("skor", 123);
		// The pref and the static oyunKurucu.skor are both set so that the fifth finish reports
		// 123 as the final score.
		oyunKurucu.skor = 123;
		Bitir ();
		Adimlar ("3");
		Assert.Contains (123u, Nextpeer.FinalScores);
		Assert.Equal (0, PlayerPrefs.GetInt ("onlineToplam"));
		Assert.Equal ("menu", Application.loadedLevelName);
		// The round ends back in the menu with the endless menu open and the main logo hidden.
		Assert.True (Obje ("sonsuzMenu").activeInHierarchy);
		Assert.Null (Goster ("Canvas/anaMenu/logo"));
		ScriptHatasiYok ();
	}

	string PistVeAraba () {
		return GameObject.FindWithTag ("bitisCollider").transform.parent.name + " " + Araba ().name;
	}

	[Fact]
	public void CashOyunuTohumuHerEsteAyniPistiKurarDuraklatinceTerkEder () {
		// This variable is cleared again by the base constructor for every other test.
		Environment.SetEnvironmentVariable ("GAME_VERSION", "CashPlay");
		Cashplay.Client.SetPaidGame (4242);
		Baslat ();
		Adimlar ("menuKontrol.cashPlayBasildi", "0.2");
		string ilk = PistVeAraba ();
		// The seed is changed before reloading; the same track and car must still come back for
		// this game id.
		UnityEngine.Random.seed = 99;
		Application.LoadLevel ("oyun");
		Adimlar ("0.2");
		Assert.Equal (ilk, PistVeAraba ());
		int terk = Cashplay.Client.Forfeits;
		// Pausing and quitting each record one forfeit while the game scene stays loaded.
		Adimlar ("pause");
		Assert.Equal (terk + 1, Cashplay.Client.Forfeits);
		Assert.Equal ("oyun", Application.loadedLevelName);
		Program.Adim ("quit");
		Assert.Equal (terk + 2, Cashplay.Client.Forfeits);
		// With the counter at 4, this finish is the fifth and last; it reports 77 to Cashplay and
		// returns to the menu.
		PlayerPrefs.SetInt ("onlineToplam", 4);
		PlayerPrefs.SetInt ("skor", 77);
		oyunKurucu.skor = 77;
		Bitir ();
		Adimlar ("3");
		Assert.Contains (77, Cashplay.Client.ReportedScores);
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void OnlineOyundanCikmakVeyaDuraklatmakMenuyeDondurur () {
		Baslat ();
		// In an online run, pausing goes straight back to the menu. The "quit" step returns false,
		// and one frame later the menu is loaded.
		Adimlar ("menuKontrol.sonsuzCokBasildi", "0.2", "pause");
		Assert.Equal ("menu", Application.loadedLevelName);
		Adimlar ("menuKontrol.sonsuzCokBasildi", "0.2");
		Assert.False (Program.Adim ("quit"));
		EngineHost.Frame ();
		Assert.Equal ("menu", Application.loadedLevelName);
	}
}
