/*
 * Kaydet hands EngineHost one builder per scene. When a scene loads, its builder creates
 * GameObjects through the small helpers here (obje, metin, resim, buton, kutu) and fills the
 * public fields that each game script reads. Both builders call ortak first, so the camera and
 * version object exist before any script is wired. The race builder also makes the tracks, cars,
 * smoke, flag and star, passes them through EngineHost.Asset and hands them to oyunKurucu in
 * arrays. Sprites are cached by name, so every use of one name shares a single Sprite.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// The host's part: builds the scenes "menu" (build index 1) and "oyun" (build index 2) with the objects the
/// scripts find by name, tag or path, and the values the inspector gives their public fields.
/// </summary>
public static class Sahneler {

	/// <summary>
	/// Order is shared by index. harita maps each entry to the ground type at the same position in
	/// its turler array, and the menu builds one region image with a lock per entry in this order,
	/// the same order bolgeKontrol keeps, where index 0 never locks.
	/// </summary>
	public static readonly string[] bolgeler = { "asfalt", "toprak", "kar", "col" };
	/// <summary>
	/// Sets the number of level buttons in the menu grid, the number of tracks per region in
	/// haritalar and bitisButonlar.maxLevel; index levelSayisi - 1 (9) is the level that gets the
	/// rock on toprak.
	/// </summary>
	public const int levelSayisi = 10;
	/// <summary>
	/// A single instance, given both to the menu's wheel animation and to oyunKurucu.
	/// </summary>
	static readonly Material toprakParticle = new Material { name = "toprakParticle" };
	static readonly Dictionary<string, Sprite> spritelar = new Dictionary<string, Sprite> ();

	public static void Kaydet () {
		EngineHost.RegisterScene (1, "menu", Menu);
		EngineHost.RegisterScene (2, "oyun", Oyun);
	}

	/// <summary>
	/// Creates a Sprite on the first request for a name and returns the stored one afterwards. For
	/// example, the race's star images and kontrol.bosYildiz both ask for "bosYildiz" and get the
	/// same object.
	/// </summary>
	public static Sprite sprite (string isim) {
		Sprite s;
		if (!spritelar.TryGetValue (isim, out s)) spritelar [isim] = s = new Sprite (isim);
		return s;
	}

	/// <summary>
	/// The parent is set before SetActive, so an inactive child under an active parent stays
	/// hidden. GameObject.Find skips such objects, which is why a touch on them reports no active
	/// object.
	/// </summary>
	public static GameObject obje (string isim, GameObject ebeveyn = null, bool aktif = true) {
		GameObject g = new GameObject (isim);
		if (ebeveyn != null) g.transform.parent = ebeveyn.transform;
		g.SetActive (aktif);
		return g;
	}

	public static Text metin (string isim, GameObject ebeveyn, string yazi = "", bool aktif = true) {
		Text t = obje (isim, ebeveyn, aktif).AddComponent<Text> ();
		t.text = yazi;
		return t;
	}

	/// <summary>
	/// With a null spriteIsim the Image gets no sprite; the tutorial panels are built that way.
	/// </summary>
	public static Image resim (string isim, GameObject ebeveyn, string spriteIsim = null, bool aktif = true) {
		Image i = obje (isim, ebeveyn, aktif).AddComponent<Image> ();
		i.sprite = spriteIsim == null ? null : sprite (spriteIsim);
		return i;
	}

	/// <summary>
	/// Every button is an Image (default sprite "buton") plus an EventTrigger and a Button. The
	/// garage adds click entries to that EventTrigger's triggers list.
	/// </summary>
	public static Button buton (string isim, GameObject ebeveyn, string spriteIsim = "buton") {
		Image i = resim (isim, ebeveyn, spriteIsim);
		i.gameObject.AddComponent<EventTrigger> ();
		return i.gameObject.AddComponent<Button> ();
	}

	/// <summary>
	/// Adds a child named "animasyon" holding a GEAnim to each panel and returns them in panel
	/// order. Every call here passes one panel, so each array has one element.
	/// </summary>
	static GEAnim[] anim (params GameObject[] paneller) {
		List<GEAnim> animler = new List<GEAnim> ();
		foreach (GameObject p in paneller) animler.Add (obje ("animasyon", p).AddComponent<GEAnim> ());
		return animler.ToArray ();
	}

	/// <summary>
	/// The collider sits at the new object's origin, so merkez, as the local position under
	/// ebeveyn, is the box centre and boyut its full size.
	/// </summary>
	public static BoxCollider kutu (string isim, GameObject ebeveyn, string etiket, Vector3 merkez, Vector3 boyut) {
		GameObject g = obje (isim, ebeveyn);
		g.tag = etiket;
		g.transform.localPosition = merkez;
		BoxCollider b = g.AddComponent<BoxCollider> ();
		b.size = boyut;
		return b;
	}

	/// <summary>
	/// Only the exact value "CashPlay" selects CashPlay; any other value, or no variable at all,
	/// gives GooglePlay. It is read again on every scene build.
	/// </summary>
	static gameVersion.gameVersionType surum () {
		return Environment.GetEnvironmentVariable ("GAME_VERSION") == "CashPlay" ? gameVersion.gameVersionType.CashPlay : gameVersion.gameVersionType.GooglePlay;
	}

	/// <summary>
	/// Oyun finds this camera again with FindWithTag("MainCamera"), so the tag must be set here.
	/// </summary>
	static void ortak () {
		GameObject kamera = obje ("Main Camera");
		kamera.tag = "MainCamera";
		kamera.AddComponent<Camera> ();
		GameObject versiyon = obje ("gameVersion");
		versiyon.tag = "gameVersion";
		versiyon.AddComponent<gameVersion> ().GVT = surum ();
	}

	static GameObject ayarlarPaneli<T> (GameObject ebeveyn, string isim) where T : MonoBehaviour, new() {
		// The menu's panel holds its rows in child 1; the race's, opened with the pause menu, holds them itself.
		bool oyunIci = ebeveyn.name == "pauseMenu";
		// Under pauseMenu the panel is created active, since its inactive parent already hides it;
		// in the menu the panel itself starts inactive.
		GameObject ayarlar = obje (isim, ebeveyn, oyunIci);
		if (!oyunIci) resim ("arkaPlan", ayarlar, "ayarlarArkaPlan");
		GameObject panel = oyunIci ? ayarlar : obje ("panel", ayarlar);
		foreach (string secenek in new[] { "muzik", "ses" }) {
			GameObject satir = resim (secenek, panel, "panelKapali").gameObject;
			buton ("anahtar", satir, "kapali");
		}
		GameObject birim = obje ("birim", panel);
		buton ("M", birim);
		buton ("FT", birim);
		GameObject dil = obje ("dil", panel);
		buton ("EN", dil);
		buton ("TR", dil);
		// ayarlarKontrol and ayarlarOyun hold the same inspector values.
		dynamic ayar = ayarlar.AddComponent<T> ();
		// These fields are set through dynamic, so a T without one of them fails at run time with
		// a binder exception, not at compile time. Element 0 of each pair is the sprite the rows
		// and switches are built with.
		ayar.acikKapaliSprite = new[] { sprite ("kapali"), sprite ("acik") };
		ayar.panelSprite = new[] { sprite ("panelKapali"), sprite ("panelAcik") };
		ayar.aktif = Color.white;
		ayar.deaktif = new Color (0.5f, 0.5f, 0.5f);
		return ayarlar;
	}

	// ---- menu

	static void Menu () {
		ortak ();
		// Read once here and used for nextpeerKurulum below.
		bool cashPlay = surum () == gameVersion.gameVersionType.CashPlay;

		obje ("GAv3").AddComponent<GoogleAnalyticsV3> ();
		obje ("reklam").AddComponent<reklamTamEkran> ();
		obje ("menuGidecek").AddComponent<oyunMenuAyarlamalari> ();
		obje ("muzik").AddComponent<AudioSource> ().gameObject.AddComponent<muzik> ();
		// nextpeerKurulum survives scene loads, and a copy built on a later menu visit destroys
		// itself in Awake when an earlier one exists, so this value reaches only the first copy.
		obje ("nextpeerManager").AddComponent<nextpeerKurulum> ().cashPlayAktif = cashPlay;
		obje ("cashPlayManager").AddComponent<cashPlayKurulum> ();
		benzinSistemi benzin = obje ("benzinSistemi").AddComponent<benzinSistemi> ();
		benzin.maxBenzin = 5;
		benzin.maxZaman = 600;

		GameObject canvas = obje ("Canvas");
		GameObject ortakMenu = obje ("ortak", canvas);
		// Starts at "0"; menuKontrol receives this Text further down.
		Text altinText = metin ("altinText", ortakMenu, "0");
		benzin.benzinText = metin ("benzinText", ortakMenu);
		benzin.zamanText = metin ("zamanText", ortakMenu);

		GameObject anaMenu = obje ("anaMenu", canvas);
		// Starts with the logoEN sprite; logoKontrol holds both language sprites.
		logoKontrol logo = resim ("logo", anaMenu, "logoEN").gameObject.AddComponent<logoKontrol> ();
		logo.en = sprite ("logoEN");
		logo.tr = sprite ("logoTR");
		GameObject cashPlayButon = buton ("cashPlayButon", anaMenu).gameObject;
		GameObject leaderboardButon = buton ("leaderboardButon", anaMenu).gameObject;

		// Region screen with the unlock panel.
		GameObject bolgeObje = obje ("bolgeSecme", canvas, false);
		// bolgeKontrol sits on an inactive object, so its OnEnable, which toggles kilitler[i] for
		// each region, runs when the screen is first shown.
		bolgeKontrol bolgeK = bolgeObje.AddComponent<bolgeKontrol> ();
		List<GameObject> kilitler = new List<GameObject> ();
		// For each region, an image named after it (sprite "bolge_" + region) with a child
		// "kilit". For example, "kar" gives image "kar" with sprite bolge_kar, whose lock is
		// kilitler[2].
		foreach (string b in bolgeler) kilitler.Add (resim ("kilit", resim (b, bolgeObje, "bolge_" + b).gameObject, "kilit").gameObject);
		bolgeK.kilitler = kilitler.ToArray ();
		// Indexed like bolgeler. Tapping a locked "kar" gives sira 2, so bolgeAcma.degerCekme
		// receives key "karAcik", 200 and "kar"; the 0 for asfalt is never used, since index 0 is
		// always open.
		bolgeK.gerekenAltin = new[] { 0, 100, 200, 300 };
		// Hidden until bolgeTiklandi activates it for a locked region.
		Image acmaPanel = resim ("bolgeAcma", bolgeObje, "bolgeAcmaPanel", false);
		bolgeAcma acma = acmaPanel.gameObject.AddComponent<bolgeAcma> ();
		acma.bolgeKontrolOBJ = bolgeObje;
		acma.bolgeAcmaPanel = acmaPanel;
		bolgeK.bolgeAcmaOBJ = acmaPanel.gameObject;

		// Level grid: buttons "1".."10", each with three stars.
		GameObject levelMenu = obje ("levelMenu", canvas, false);
		GameObject grid = obje ("grid", obje ("kaydirma", levelMenu));
		levelButon levelB = levelMenu.AddComponent<levelButon> ();
		levelB.doluYildiz = sprite ("doluYildiz");
		levelB.bosYildiz = sprite ("bosYildiz");
		levelB.trTutorial = sprite ("tutorialLevelTR");
		levelB.enTutorial = sprite ("tutorialLevelEN");
		levelB.kilitli = sprite ("kilitli");
		levelB.kilitsiz = sprite ("kilitsiz");
		levelB.levelDegerText = metin ("levelDeger", levelMenu);
		levelB.tutorialPanel = resim ("tutorialLevel", levelMenu, null, false).gameObject;
		List<levelButonClick> tiklamalar = new List<levelButonClick> ();
		// Builds buttons "1" to "10" in the grid, each with the kilitsiz sprite, a levelButonClick
		// and a "yildizlar" child holding three empty-star images "1" to "3".
		for (int i = 1; i <= levelSayisi; i++) {
			Button b = buton (i.ToString (), grid, "kilitsiz");
			tiklamalar.Add (b.gameObject.AddComponent<levelButonClick> ());
			GameObject yildizlar = obje ("yildizlar", b.gameObject);
			for (int y = 1; y <= 3; y++) resim (y.ToString (), yildizlar, "bosYildiz");
		}

		GameObject sonsuzMenu = obje ("sonsuzMenu", canvas, false);
		tutorialPanelSonsuz sonsuzTutorial = sonsuzMenu.AddComponent<tutorialPanelSonsuz> ();
		sonsuzTutorial.tutorialPanel = resim ("tutorialSonsuz", sonsuzMenu, null, false).gameObject;
		sonsuzTutorial.trTutorial = sprite ("tutorialChallengeTR");
		sonsuzTutorial.enTutorial = sprite ("tutorialChallengeEN");

		// The menu copy of the settings panel: inactive, with a background and its rows under
		// "panel".
		GameObject ayarlar = ayarlarPaneli<ayarlarKontrol> (canvas, "ayarlar");

		GameObject platformTuru = obje ("platformTuru", canvas, false);
		// One empty child per region, named as the region.
		foreach (string b in bolgeler) obje (b, platformTuru);

		// The garage: the chosen car's four upgrades, in the level menu, where the mode, region and level are already saved.
		GameObject garaj = obje ("garaj", levelMenu);
		// The garage lives under levelMenu, so it is shown and hidden with the level screen.
		ozellikCekmeGaraj garajK = garaj.AddComponent<ozellikCekmeGaraj> ();
		// This order drives the loop below, so textDizi[i], butonDizi[i] and sliderDizi[i] belong
		// to the same upgrade; for example, index 1 gives frenGucuDeger, frenGucuButon and
		// frenGucuSlider.
		garajK.prefsIsımArray = new[] { "maksHiz", "frenGucu", "vites", "suspansiyon" };
		List<Text> garajText = new List<Text> ();
		List<Button> garajButon = new List<Button> ();
		List<Slider> garajSlider = new List<Slider> ();
		foreach (string ozellik in garajK.prefsIsımArray) {
			garajText.Add (metin (ozellik + "Deger", garaj));
			Button b = buton (ozellik + "Buton", garaj);
			// The button's click runs the garage's matching method, as its inspector wiring does.
			EventTrigger.Entry tiklama = new EventTrigger.Entry { eventID = EventTriggerType.PointerClick };
			// Declared inside the loop, so each lambda captures its own name. For example, the
			// third button calls vitesTiklandi.
			string metot = ozellik + "Tiklandi";
			// GetMethod finds only public methods, and Invoke passes no arguments, so each
			// matching method must be public and parameterless; a missing one makes GetMethod
			// return null and the click throw.
			tiklama.callback.AddListener (e => typeof (ozellikCekmeGaraj).GetMethod (metot).Invoke (garajK, null));
			b.GetComponent<EventTrigger> ().triggers.Add (tiklama);
			garajButon.Add (b);
			garajSlider.Add (obje (ozellik + "Slider", garaj).AddComponent<Slider> ());
		}
		garajK.textDizi = garajText.ToArray ();
		garajK.butonDizi = garajButon.ToArray ();
		garajK.sliderDizi = garajSlider.ToArray ();
		// One entry per car, indexed like the cars in Oyun; these top speeds repeat the maxHiz
		// passed to araba for cars 0 to 3.
		garajK.maksHizArray = new float[] { 140, 150, 130, 150 };
		garajK.frenGucuArray = new float[] { 50, 50, 50, 50 };
		garajK.tekerlekArray = new float[] { 1, 1, 1, 1 };
		garajK.vitesArray = new float[] { 1000, 1000, 1000, 1000 };
		garajK.suspansiyonArray = new float[] { 0.1f, 0.1f, 0.1f, 0.1f };

		// The moving menu objects: the platform and the car that drives off on Play.
		GameObject hareketliObjeler = obje ("hareketliObjeler");
		obje ("platform", hareketliObjeler).AddComponent<platformAnimAnaMenu> ().transform.position = new Vector3 (15, 0, 0);
		GameObject menuAraba = obje ("menuAraba", hareketliObjeler);
		menuAraba.transform.position = new Vector3 (400, 0, 0);
		// Turns the menu car 90 degrees about the Y axis.
		menuAraba.transform.rotation = Quaternion.Euler (0, 90, 0);
		GameObject tekerlekler = obje ("tekerlekler", menuAraba);
		tekerlekAnimAnaMenu tekerlekAnim = tekerlekler.AddComponent<tekerlekAnimAnaMenu> ();
		tekerlekAnim.particleMat = toprakParticle;
		tekerlekAnim.yesilDuman = new Color (0.3f, 0.8f, 0.3f);
		// Four wheel children, tekerlek0 to tekerlek3, for the wheel animation.
		for (int i = 0; i < 4; i++) obje ("tekerlek" + i, tekerlekler);
		obje ("bulut").AddComponent<RotateBehaviour> ().RotationAmount = new Vector3 (0, 0, 10);
		obje ("gokyuzu").AddComponent<Renderer> ().gameObject.AddComponent<ScrollBehaviour> ();
		obje ("tabela").AddComponent<LookAtCameraBehaviour> ().transform.position = new Vector3 (5, 0, 10);
		obje ("isik").AddComponent<LookAtBehaviour> ().Target = menuAraba.transform;
		GameObject takipYolu = obje ("takipYolu");
		takipYolu.AddComponent<takipNokta> ();
		// Path points nokta0 to nokta2 at local x 0, 10 and 20.
		for (int i = 0; i < 3; i++) obje ("nokta" + i, takipYolu).transform.localPosition = new Vector3 (i * 10, 0, 0);

		GameObject kontrol = obje ("menuKontrol");
		kontrol.AddComponent<AudioSource> ();
		menuKontrol menuK = kontrol.AddComponent<menuKontrol> ();
		menuK.levelMenu = levelMenu;
		menuK.anaMenuObje = anaMenu;
		menuK.bolgeObje = bolgeObje;
		menuK.sonsuzMenuObje = sonsuzMenu;
		menuK.ayarlarPanel = ayarlar;
		menuK.loadingPanel = resim ("loading", canvas, "loading", false).gameObject;
		menuK.platformTuruOBJ = platformTuru;
		menuK.cikisOBJ = resim ("cikis", canvas, "cikisPanel", false).gameObject;
		menuK.altinText = altinText;
		menuK.hareketliObjeler = hareketliObjeler;
		// Order matters: element 0 is the level tutorial panel and element 1 the challenge one.
		menuK.tutorialDizi = new[] { levelB.tutorialPanel, sonsuzTutorial.tutorialPanel };
		menuK.mucadeleEngelOBJ = resim ("mucadeleEngel", canvas, "mucadeleEngel", false).gameObject;
		menuK.googlePlayVersionOBJ = new[] { cashPlayButon };
		menuK.cashPlayVersionOBJ = new[] { leaderboardButon };
		// bolgeKontrol and each level button reach menuKontrol through this object with
		// GetComponent.
		bolgeK.menuKontrolOBJ = kontrol;
		foreach (levelButonClick t in tiklamalar) t.menuKontrolOBJ = kontrol;

		animKontrol animK = obje ("AnimKontrol").AddComponent<animKontrol> ();
		animK.anaMenu = anim (anaMenu);
		animK.bolgeSecme = anim (bolgeObje);
		animK.levelMenu = anim (levelMenu);
		animK.challengeMenu = anim (sonsuzMenu);
		animK.ortakMenu = anim (ortakMenu);
		// ayarlarOBJ takes a single GEAnim, so the one-element array is unwrapped.
		animK.ayarlarOBJ = anim (ayarlar) [0];
	}

	// ---- race

	/// <summary>A track of one region: ground tagged "zemin" up to a drop-off past the finish, and the trigger zones along it.</summary>
	public static GameObject harita (string bolge, int sira) {
		// Parallel to bolgeler. For example, "kar" is at index 2 and gives "snowy"; a region not
		// in bolgeler gives index -1 and throws.
		string[] turler = { "asphalt", "dirt", "snowy", "desert" };
		// Named by region and 1-based level, for example harita_kar_3 for sira 2.
		GameObject h = obje ("harita_" + bolge + "_" + (sira + 1));
		h.AddComponent<PlatformBuilder> ();
		h.AddComponent<platformTur> ().tur = turler [Array.IndexOf (bolgeler, bolge)];
		// The finish line x: 100 for the first level, rising by 5 to 145 for the tenth.
		float bitis = 100 + 5 * sira;
		// The ground spans x from -20 to bitis + 6, since centre (bitis - 14) / 2 minus half of
		// bitis + 26 gives -20; for bitis 100 it covers -20 to 106.
		kutu ("zemin", h, "zemin", new Vector3 ((bitis - 14) / 2, 0, 0), new Vector3 (bitis + 26, 1, 4));
		// The frenAktifCollider trigger sits 40 units before the finish, at x 60 when bitis is
		// 100.
		kutu ("frenAktif", h, "frenAktifCollider", new Vector3 (bitis - 40, 1, 0), new Vector3 (1, 10, 10));
		kutu ("basariliBitis", h, "bitisCollider", new Vector3 (bitis, 1, 0), new Vector3 (1, 10, 10));
		// Width 6 centred at bitis + 9 covers bitis + 6 to bitis + 12, starting exactly where the
		// ground ends (106 to 112 for bitis 100).
		kutu ("basarisizBitis", h, "basarisizBitis", new Vector3 (bitis + 9, 1, 0), new Vector3 (6, 10, 10));
		// Covers x from bitis + 14 to bitis + 18 and y from -12 to 8, past the basarisizBitis
		// zone.
		kutu ("dipCollider", h, "dipCollider", new Vector3 (bitis + 16, -2, 0), new Vector3 (4, 20, 10));
		// Only harita_toprak_10 gets the "kayalik" rock, at x 20, with its kaya and patlama
		// children.
		if (bolge == "toprak" && sira == levelSayisi - 1) {
			GameObject kaya = kutu ("kayalik", h, "kayalik", new Vector3 (20, 1, 0), new Vector3 (1, 3, 4)).gameObject;
			obje ("kaya", kaya);
			obje ("patlama", kaya).AddComponent<ParticleSystem> ();
		}
		// The object returned by EngineHost.Asset is what ends up in oyunKurucu's track arrays.
		return EngineHost.Asset (h);
	}

	/// <summary>A car: body, four wheels touching the ground, the wheel meshes, the distance meter and the effect objects.</summary>
	public static GameObject araba (int sira, float maxHiz, GameObject duman) {
		GameObject a = obje ("arac" + sira);
		// smoothFollow2D looks for this tag to find its target.
		a.tag = "arac";
		a.AddComponent<Rigidbody> ().mass = 100000;
		BoxCollider govde = a.AddComponent<BoxCollider> ();
		govde.center = new Vector3 (0, 0.4f, 0);
		govde.size = new Vector3 (3, 0.6f, 2);
		a.AddComponent<AudioSource> ();
		GameObject tekerlekTransform = obje ("tekerlekTransform", a);
		for (int i = 0; i < 4; i++) {
			// Wheels 0 and 1 are at x +1.1 and wheels 2 and 3 at -1.1; even wheels are at z +0.8
			// and odd ones at -0.8. So wheel 3 is at (-1.1, -0.5, -0.8), and the matching child
			// "3" under tekerlekTransform gets the same position.
			Vector3 yer = new Vector3 (i < 2 ? 1.1f : -1.1f, -0.5f, i % 2 == 0 ? 0.8f : -0.8f);
			GameObject tekerlek = obje ("tekerlek" + i, a);
			tekerlek.transform.localPosition = yer;
			// Same radius as tekerlekBuyukluk below.
			tekerlek.AddComponent<WheelCollider> ().radius = 0.4f;
			tekerlek.AddComponent<collisionEvent> ();
			obje (i.ToString (), tekerlekTransform).transform.localPosition = yer;
		}
		obje ("mesafeOlcer", a).transform.localPosition = new Vector3 (2, 0, 0);
		obje ("particle", a);
		BoxCollider efekt = kutu ("particleCollider", a, "Untagged", new Vector3 (0, -0.5f, 0), new Vector3 (1, 0.8f, 1));
		efekt.gameObject.AddComponent<AudioSource> ();
		efekt.gameObject.AddComponent<particleCollision> ();
		for (int i = 0; i < 3; i++) obje (i.ToString (), efekt.gameObject).AddComponent<ParticleSystem> ();
		// kutu adds no children, so child 2 is the particle object "2" made just above.
		efekt.transform.GetChild (2).gameObject.AddComponent<AudioSource> ();
		GameObject boomSes = obje ("boomSes", a);
		boomSes.AddComponent<AudioSource> ();
		GameObject suspansiyon = obje ("suspansiyon", a);
		suspansiyon.AddComponent<LineRenderer> ();
		obje ("baglanti", suspansiyon);
		suspansiyon.AddComponent<suspansiyonRenderer> ().suspansiyon = tekerlekTransform;

		RearWheelDrive surus = a.AddComponent<RearWheelDrive> ();
		// Torque is eight times the top speed, so 140 gives 1120 and 150 gives 1200. The other
		// values are the same for every car.
		surus.aracozellik = new arabaOzellik { tork = maxHiz * 8, maxHiz = maxHiz, hizlanmaGucu = 10, frenGucu = 50, suspansiyonYuksekligi = 0.1f, damperAyari = 1000, yavaslamaSuresi = 1 };
		surus.toprak = duman;
		surus.boomSesOBJ = boomSes;
		surus.particleColliderOBJ = efekt.gameObject;
		surus.tekerlekBuyukluk = 0.4f;
		// gaz starts at 1 on every car.
		surus.gaz = 1;
		return EngineHost.Asset (a);
	}

	static void Oyun () {
		ortak ();
		// Finds the camera that ortak just created.
		GameObject kamera = GameObject.FindWithTag ("MainCamera");
		kamera.transform.position = new Vector3 (10, 3, -15);
		kamera.AddComponent<smoothFollow2D> ();
		kamera.AddComponent<UnityStandardAssets.ImageEffects.MotionBlur> ().enabled = false;
		obje ("baslangicYazisi").AddComponent<yokOlma> ();

		// Prefabs.
		GameObject duman = obje ("toprak");
		duman.AddComponent<EllipsoidParticleEmitter> ();
		// The returned object is not used; the same duman object goes to every car as
		// surus.toprak.
		EngineHost.Asset (duman);
		GameObject yildiz3D = EngineHost.Asset (obje ("yildiz3D"));
		GameObject bayrak = obje ("bitisBayrak");
		List<GameObject> kareler = new List<GameObject> ();
		// Only kare0 starts active.
		for (int i = 0; i < 3; i++) kareler.Add (obje ("kare" + i, bayrak, i == 0));
		bayrak.AddComponent<bayrakAnim> ().bayrakAnimler = kareler.ToArray ();
		EngineHost.Asset (bayrak);

		// UI.
		GameObject ui = obje ("UI");
		ui.AddComponent<AudioSource> ();
		bitisButonlar butonlar = ui.AddComponent<bitisButonlar> ();
		// Tied to the number of tracks per region built by haritalar.
		butonlar.maxLevel = levelSayisi;
		GameObject oyunIci = obje ("oyunIci", ui);
		GameObject skorUI = obje ("skorUI", oyunIci);
		metin ("deger", obje ("skorText", skorUI), "0");
		GameObject mesafeUI = obje ("mesafeUI", oyunIci);
		Text mesafeText = metin ("mesafe", mesafeUI);
		Text birimText = metin ("birim", mesafeUI);
		GameObject yildizlar = obje ("yildizlar", oyunIci);
		for (int i = 1; i <= 3; i++) resim (i.ToString (), yildizlar, "bosYildiz");
		GameObject levelOBJ = obje ("level", oyunIci);
		metin ("baslik", levelOBJ, "Level");
		metin ("deger", levelOBJ);
		GameObject pauseButon = buton ("pauseButon", oyunIci).gameObject;
		tutorialOyun tutorialO = buton ("tutorialButon", oyunIci).gameObject.AddComponent<tutorialOyun> ();
		tutorialO.gameObject.AddComponent<AudioSource> ();
		Text multiplayerKalan = metin ("multiplayerKalan", oyunIci);
		GameObject frenButon = buton ("frenButon", oyunIci, "fren").gameObject;
		obje ("gazButon", oyunIci).AddComponent<ivmeCubuk> ();

		GameObject arkaPanel = resim ("arkaPanel", ui, "arkaPanel", false).gameObject;
		GameObject levelBitis = obje ("levelBitis", ui, false);
		Text bitisDurum = metin ("durum", levelBitis);
		// mesafePanel is created empty; the distance Text is a direct child of levelBitis.
		GameObject mesafePanel = obje ("mesafePanel", levelBitis);
		Text bitisMesafe = metin ("mesafe", levelBitis);
		Text altin = metin ("altin", levelBitis);
		GameObject yildizlarBitis = obje ("yildizlar", levelBitis);
		for (int i = 1; i <= 3; i++) resim (i.ToString (), yildizlarBitis, "bosYildiz");
		GameObject sonraki = buton ("sonraki", levelBitis).gameObject;

		GameObject sonsuzBitis = obje ("sonsuzBitis", ui, false);
		Text bitisSkor = metin ("skor", sonsuzBitis);
		Text yuksekSkor = metin ("yuksekSkor", sonsuzBitis);
		GameObject yeniRekor = resim ("yeniRekor", sonsuzBitis, "yeniRekor", false).gameObject;
		GameObject videoluReklamPanel = obje ("videoluReklamPanel", sonsuzBitis, false);
		resim ("videoluReklam", videoluReklamPanel, "videoluReklam").gameObject.AddComponent<videoluReklam> ();

		GameObject basarili = obje ("basarili", ui, false);
		Text kazanilanSkor = metin ("kazanilanSkor", basarili);
		GameObject basarisiz = resim ("basarisiz", ui, "basarisiz", false).gameObject;
		GameObject pauseMenu = obje ("pauseMenu", ui, false);
		obje ("yenidenBasla", pauseMenu).AddComponent<restart> ();
		// Parent pauseMenu takes the race branch of ayarlarPaneli; the returned object is not
		// kept.
		ayarlarPaneli<ayarlarOyun> (pauseMenu, "ayarlar");
		GameObject reklamBekleme = resim ("reklamBekleme", ui, "reklamBekleme", false).gameObject;
		GameObject tutorialOyunPanel = obje ("tutorialOyun", ui, false);
		tutorialOyunPanel.AddComponent<tutorialBack> ();
		// Created without a sprite; tutorialOyun receives the four tutorial sprites below.
		tutorialO.tutorialPanel = resim ("resim", tutorialOyunPanel).gameObject;
		tutorialO.tutorialLevelEN = sprite ("tutorialLevelEN");
		tutorialO.tutorialLevelTR = sprite ("tutorialLevelTR");
		tutorialO.tutorialChallengeEN = sprite ("tutorialChallengeEN");
		tutorialO.tutorialChallengeTR = sprite ("tutorialChallengeTR");
		butonlar.pauseMenu = pauseMenu;
		butonlar.arkaPanel = arkaPanel;

		obje ("spawnArac").transform.position = new Vector3 (0, 1, 0);
		obje ("spawnHarita");

		GameObject kurucuOBJ = obje ("oyunKurucu");
		kurucuOBJ.AddComponent<AudioSource> ();
		oyunKurucu kurucu = kurucuOBJ.AddComponent<oyunKurucu> ();
		oyunKontrol kontrol = kurucuOBJ.AddComponent<oyunKontrol> ();
		// Car i gets the top speed in garajK.maksHizArray[i] from the menu; all four share the
		// duman object.
		kurucu.araclar = new[] { araba (0, 140, duman), araba (1, 150, duman), araba (2, 130, duman), araba (3, 150, duman) };
		// Each call builds 10 tracks, so 40 track objects are created every time the race scene is
		// built.
		kurucu.haritalarToprak = haritalar ("toprak");
		kurucu.haritalarAsfalt = haritalar ("asfalt");
		kurucu.haritalarKar = haritalar ("kar");
		kurucu.haritalarCol = haritalar ("col");
		// Both spawn objects were created active just above, so Find returns them.
		kurucu.spawnArac = GameObject.Find ("spawnArac").transform;
		kurucu.spawnHarita = GameObject.Find ("spawnHarita").transform;
		kurucu.bolgeSayisi = bolgeler.Length;
		kurucu.toprakParticle = toprakParticle;
		kurucu.asphalt = new Color (0.4f, 0.4f, 0.4f);
		kurucu.grass = new Color (0.5f, 0.35f, 0.2f);
		kurucu.snowy = new Color (0.95f, 0.95f, 1f);
		kurucu.sand = new Color (0.9f, 0.8f, 0.5f);
		kurucu.yuksekSkorText = yuksekSkor;
		kurucu.bitisSkorText = bitisSkor;
		kurucu.yildiz3D = yildiz3D;
		kurucu.bitisBayrak = bayrak;
		kurucu.levelOBJ = levelOBJ;
		// pauseMenuOBJ receives the pause button; the pause panel itself goes to
		// butonlar.pauseMenu.
		kurucu.pauseMenuOBJ = pauseButon;
		kurucu.tutorialButtonOBJ = tutorialO.gameObject;
		kurucu.skorOBJ = skorUI;
		kurucu.multiplayerKalanOBJ = multiplayerKalan.gameObject;
		kurucu.yeniRekorPanel = yeniRekor;
		kurucu.sisRengi = new Color (0.9f, 0.8f, 0.6f);

		kontrol.levelBitisUI = levelBitis;
		kontrol.sonsuzBitisUI = sonsuzBitis;
		kontrol.mesafeUI = mesafeUI;
		kontrol.yildizlar = yildizlar;
		kontrol.mesafeText = mesafeText.gameObject;
		kontrol.birimText = birimText.gameObject;
		kontrol.basarili = basarili;
		kontrol.basarisiz = basarisiz;
		kontrol.arkaPanel = arkaPanel;
		kontrol.sonrakiButon = sonraki;
		kontrol.yildizlarBitis = yildizlarBitis;
		kontrol.oyunIciUI = oyunIci;
		kontrol.mesafePanelOBJ = mesafePanel;
		kontrol.videoluReklamOBJ = videoluReklamPanel;
		kontrol.reklamBeklemeOBJ = reklamBekleme;
		kontrol.bosYildiz = sprite ("bosYildiz");
		kontrol.doluYildiz = sprite ("doluYildiz");
		kontrol.bitisDurum = bitisDurum;
		kontrol.bitisMesafe = bitisMesafe;
		kontrol.verilecekAltinText = altin;
		kontrol.kazanilanSkorDeger = kazanilanSkor;
		kontrol.multiplayerKalanText = multiplayerKalan;
		// Each reward and range field has two entries, and the star ranges follow on from one
		// another: 0 to 1.5, 1.5 to 3, and 3 to 4.5.
		kontrol.yildiz3Altin = new[] { 10, 30 };
		kontrol.yildiz2Altin = new[] { 5, 20 };
		kontrol.yildiz1Altin = new[] { 2, 10 };
		kontrol.yildiz3aralik = new[] { 0f, 1.5f };
		kontrol.yildiz2aralik = new[] { 1.5f, 3f };
		kontrol.yildiz1aralik = new[] { 3f, 4.5f };
		kontrol.sonsuzAralik = new[] { 10f, 0f };
		kontrol.sonsuzBitisClip = new AudioClip ();
		kontrol.levelBitisClip = new AudioClip ();
		kontrol.basarisizClip = new AudioClip ();
		string[] ipuclari = { "tutorial1", "tutorial2", "tutorial3", "tutorialYanlis", "tutorialBitis", "tutorialErken", "tutorialGec" };
		List<GameObject> ipucu = new List<GameObject> ();
		// The fields below take these objects by position in ipuclari, so reordering that array
		// changes what each field gets.
		foreach (string i in ipuclari) ipucu.Add (resim (i, ui, i, false).gameObject);
		kontrol.tutorial1OBJ = ipucu [0];
		kontrol.tutorial2OBJ = ipucu [1];
		kontrol.tutorial3OBJ = ipucu [2];
		kontrol.tutorialYanlisObj = ipucu [3];
		kontrol.tutorialBitisOBJ = ipucu [4];
		kontrol.tutorialErkenOBJ = ipucu [5];
		kontrol.tutorialGecOBJ = ipucu [6];
		kontrol.tutorialfrenButonObj = frenButon;
		// Plain objects named like the menu buttons, placed under the level and endless end
		// screens.
		kontrol.googlePlayVersionOBJ = new[] { obje ("cashPlayButon", levelBitis) };
		kontrol.cashPlayVersionOBJ = new[] { obje ("leaderboardButon", sonsuzBitis) };
		kontrol.colHaritaFrenMesafesiOBJ = new[] { resim ("colFrenKisa", ui, "colFrenKisa", false).gameObject, resim ("colFrenUzun", ui, "colFrenUzun", false).gameObject };

		AnimKontrolOyun animK = obje ("AnimKontrolOyun").AddComponent<AnimKontrolOyun> ();
		animK.oyunIci = anim (oyunIci);
		animK.basarili = anim (basarili);
		animK.bitisMenuLevel = anim (levelBitis);
		animK.bitisMenuSonsuz = anim (sonsuzBitis);
		animK.pauseMenu = anim (pauseMenu);
		// ipucu[2], the tutorial3 hint, is also the one animated by dokunmaCalis.
		animK.dokunma = anim (ipucu [2]);
	}

	static GameObject[] haritalar (string bolge) {
		GameObject[] h = new GameObject[levelSayisi];
		// Entry i is level i + 1 of the region.
		for (int i = 0; i < levelSayisi; i++) h [i] = harita (bolge, i);
		return h;
	}
}
