/*
 * Drives the main menu scene. It hides the objects of the detected build variant and plays intro
 * animations. It reopens the right menu when a persistent "menuGidecek" object flags a return from
 * play. Menu buttons toggle panels and call animKontrol transitions, saving "mod", "bolge" and
 * "level" in PlayerPrefs before the game scene loads. Every frame it handles the Android back key,
 * and every 0.2 s it syncs the click AudioSource's mute with the "ses" pref.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class menuKontrol : MonoBehaviour
{
    public GameObject levelMenu;
    public GameObject anaMenuObje;
    public GameObject bolgeObje;
    public GameObject sonsuzMenuObje;
    public GameObject ayarlarPanel;
    public GameObject loadingPanel;
    public GameObject platformTuruOBJ;
    public GameObject cikisOBJ;
    GameObject oyunGelen;
    public Text altinText;
    int sesPrefs;
    ObscuredInt yuksekSkorPrefs;
    public GameObject hareketliObjeler;
    AudioSource sesKaynagi;
    public GameObject[] tutorialDizi;

    GoogleAnalyticsV3 googleAnalytics;
    private string eventCategory;

    ObscuredInt altinPrefs;
    float aracHiz;
    public GameObject mucadeleEngelOBJ;
    public GameObject[] cashPlayVersionOBJ;
    public GameObject[] googlePlayVersionOBJ;
    void Awake()
    {
        // gameVersionControl hides objects as a side effect, so calling it here and twice in Start
        // repeats the same hiding.
        gameVersionControl();
        try
        {
            // If "GAv3" is missing, googleAnalytics stays null; bolgeBasildi checks for that
            // before logging.
            googleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();
        }
        catch
        {
        }


        eventCategory = null;
        // The category prefix ends empty, so stage events use just "InGame/StageUnlocked".
        eventCategory = string.Empty;
    }
    void Start()
    {
        if (gameVersionControl() == 1)
        {
            GameObject.Find("cashPlayManager").GetComponent<cashPlayKurulum>().cashPlaySecildi = false;
        }
        

        GameObject.Find("AnimKontrol").GetComponent<animKontrol>().anaMenuMoveIN();
        GameObject.Find("AnimKontrol").GetComponent<animKontrol>().ortakMenuMenuMoveIN();
        sesKaynagi = GetComponent<AudioSource>();
        // Game time runs 1.3× real time, which also shortens arabaAnim's waits: 0.7 s of
        // WaitForSeconds takes about 0.54 s of real time.
        Time.timeScale = 1.3f;
        AudioListener.volume = 1;

        yuksekSkorPrefs = ObscuredPrefs.GetInt("yuksekSkor");
 
        Social.ReportScore(yuksekSkorPrefs, "YOUR_LEADERBOARD_ID", (bool success) => {  });

        // Per-run score and online total reset to 0 every time the menu starts.
        ObscuredPrefs.SetInt("skor", 0);
        PlayerPrefs.SetInt("onlineToplam", 0);
        try
        {
            // If "menuGidecek" is absent, Find returns null, the GetComponent call throws and the
            // catch skips all return routing. Each flag is cleared after use, so it acts only
            // once.
            oyunGelen = GameObject.Find("menuGidecek");

            if (oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyun)
            {
                levelBasildi();
                hareketliObjeler.SetActive(false);
                oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyun = false;
            }

            if (oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyunOnline)
            {
                anaMenuObje.SetActive(false);
                sonsuzMenuObje.SetActive(true);
                hareketliObjeler.SetActive(false);
                oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyunOnline = false;
            }

            if (gameVersionControl() == 1)
            {
                if (oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyunCashPlay)
                {
                    cashPlayBasildi();
                    oyunGelen.GetComponent<oyunMenuAyarlamalari>().oyunCashPlay = false;
                }
            }
        }
        catch
        {
        }

        altinTextGuncelleme();

        // First check after 0.2 s, then every 0.2 s.
        InvokeRepeating("sesPrefsKontrol", 0.2f, 0.2f);
    }

    // Update is called once per frame
    void Update()
    {
        geriTusKontrol();
    }
    public void altinTextGuncelleme()
    {
        altinPrefs = ObscuredPrefs.GetInt("Altin");
        altinText.text = altinPrefs.ToString();
    }

    /// <summary>
    /// Escape is the Android back key. The checks run in an order that stops one press from
    /// cascading. Going from levels to regions activates bolgeObje only after the bolgeObje check
    /// has already run, and the main-menu check precedes the endless-menu one.
    /// </summary>
    void geriTusKontrol()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (anaMenuObje.active && !ayarlarPanel.active)
                {
                    cikisOBJ.SetActive(true);
                }
                if (bolgeObje.active && !ayarlarPanel.active)
                {
                    geriBasildi("bolgeSecenek");
                }
                if (levelMenu.active && !ayarlarPanel.active)
                {
                    // An open tutorial is closed first instead of leaving the menu.
                    if (tutorialDizi[0].active)
                    {
                        tutorialDizi[0].SetActive(false);
                    }
                    else
                    {
                        geriBasildi("levelSecenek");
                    }

                }
                if (sonsuzMenuObje.active && !ayarlarPanel.active)
                {

                    if (tutorialDizi[1].active)
                    {
                        tutorialDizi[1].SetActive(false);
                    }
                    else
                    {
                        geriBasildi("sonsuzSecenek");
                    }
                }
                // Settings close after the checks, so with settings open a back press only closes
                // them.
                ayarlarPanel.SetActive(false);

            }
        }
    }

    void sesPrefsKontrol()
    {
        sesPrefs = PlayerPrefs.GetInt("ses");
        // Only 0 mutes; any other value unmutes.
        if (sesPrefs == 0)
        {
            sesKaynagi.mute = true;
        }
        else
        {
            sesKaynagi.mute = false;
        }
    }

    /// <summary>
    /// Unknown names only play the click sound.
    /// </summary>
    public void geriBasildi(string menuIsim)
    {
        sesKaynagi.Play();
        if (menuIsim == "levelSecenek")
        {
            platformTuruOBJ.SetActive(false);
            levelMenu.SetActive(false);
            bolgeObje.SetActive(true);
            GameObject.Find("AnimKontrol").GetComponent<animKontrol>().bolgeSecmeMoveIN();
        }

        if (menuIsim == "bolgeSecenek")
        {
            bolgeObje.SetActive(false);
            anaMenuObje.SetActive(true);
            hareketliObjeler.SetActive(true);
            GameObject.Find("AnimKontrol").GetComponent<animKontrol>().anaMenuMoveIN();
        }
        if (menuIsim == "sonsuzSecenek")
        {
            sonsuzMenuObje.SetActive(false);
            anaMenuObje.SetActive(true);
            hareketliObjeler.SetActive(true);
            GameObject.Find("AnimKontrol").GetComponent<animKontrol>().anaMenuMoveIN();
        }
    }
    public void levelButonbasildi(int sayi)
    {
        sesKaynagi.Play();

        // sayi comes from the button's name via levelButonClick. Button "1" stores level 0.
        sayi -= 1;
        PlayerPrefs.SetInt("level", sayi);
        levelMenu.SetActive(false);
        loadingPanel.SetActive(true);
        StartCoroutine(loadingCalisma());

        
    }

    /// <summary>
    /// Shows the level menu and only the platform child matching the saved region: asfalt 0, toprak
    /// 1, kar 2, col 3. An unknown region leaves those children as they were, and platformTuruOBJ
    /// needs at least four children.
    /// </summary>
    void levelBasildi()
    {
        sesKaynagi.Play();

        PlayerPrefs.SetString("mod", "level");
        levelMenu.SetActive(true);
        platformTuruOBJ.SetActive(true);

        if (PlayerPrefs.GetString("bolge") == "asfalt")
        {
            platformTuruOBJ.transform.GetChild(0).gameObject.SetActive(true);
            platformTuruOBJ.transform.GetChild(1).gameObject.SetActive(false);
            platformTuruOBJ.transform.GetChild(2).gameObject.SetActive(false);
            platformTuruOBJ.transform.GetChild(3).gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("bolge") == "toprak")
        {
            platformTuruOBJ.transform.GetChild(0).gameObject.SetActive(false);
            platformTuruOBJ.transform.GetChild(1).gameObject.SetActive(true);
            platformTuruOBJ.transform.GetChild(2).gameObject.SetActive(false);
            platformTuruOBJ.transform.GetChild(3).gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("bolge") == "kar")
        {
            platformTuruOBJ.transform.GetChild(0).gameObject.SetActive(false);
            platformTuruOBJ.transform.GetChild(1).gameObject.SetActive(false);
            platformTuruOBJ.transform.GetChild(2).gameObject.SetActive(true);
            platformTuruOBJ.transform.GetChild(3).gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("bolge") == "col")
        {
            platformTuruOBJ.transform.GetChild(0).gameObject.SetActive(false);
            platformTuruOBJ.transform.GetChild(1).gameObject.SetActive(false);
            platformTuruOBJ.transform.GetChild(2).gameObject.SetActive(false);
            platformTuruOBJ.transform.GetChild(3).gameObject.SetActive(true);

        }



        bolgeObje.SetActive(false);
        anaMenuObje.SetActive(false);
        GameObject.Find("AnimKontrol").GetComponent<animKontrol>().levelMenuMoveIN();
    }
    public void bolgeBasildi(string bolge)
    {
        sesKaynagi.Play();

        // The region must be saved before levelBasildi, which reads it.
        PlayerPrefs.SetString("bolge", bolge);


        // The stage event is sent once per region: "kar" uses guard key "eventkar" and action
        // "Unlocked Stage kar", and the guard is set to 1 afterwards.
        string episodeEvent = "event" + bolge;
        if (PlayerPrefs.GetInt(episodeEvent) == 0)
        {
            string eventAction = "Unlocked Stage " +  bolge;
            if (googleAnalytics != null)
                googleAnalytics.LogEvent(eventCategory + "InGame/StageUnlocked", eventAction, string.Empty, 1);
            Debug.Log(eventAction);
            

            PlayerPrefs.SetInt(episodeEvent, 1);
        }

        levelBasildi();
    }

    public void oynaBasildi()
    {
        sesKaynagi.Play();
        StartCoroutine(arabaAnim("anaMenu"));



    }

    /// <summary>
    /// Switches to online mode with a zeroed total, then hands off to the external client's game
    /// search.
    /// </summary>
    public void cashPlayBasildi()
    {
        sesKaynagi.Play();

        PlayerPrefs.SetString("mod", "online");
        PlayerPrefs.SetInt("onlineToplam", 0);
        Cashplay.Client.FindGame();
    }

    /// <summary>
    /// Each call moves hareketliObjeler's child 1 one step, waits briefly and starts a new copy of
    /// itself. Speed eases toward 180 through Lerp. At deltaTime 0.02 the factor is 0.058, so the
    /// first step goes from 0 to 10.44. Once x reaches 600, the coroutine opens the menu named by
    /// turIsim. It puts the car back at x 400 and zeroes the speed for the next run.
    /// </summary>
    IEnumerator arabaAnim(string turIsim)
    {
        aracHiz = Mathf.Lerp(aracHiz, 180, Time.deltaTime * 2.9f);
        anaMenuObje.SetActive(false);
        hareketliObjeler.transform.GetChild(1).transform.Translate(Vector3.forward * Time.deltaTime * aracHiz);
        if(hareketliObjeler.transform.GetChild(1).transform.position.x>=600)
        {
            yield return new WaitForSeconds(0.7f);
            hareketliObjeler.SetActive(false);
            if (turIsim == "anaMenu")
            {
                bolgeObje.SetActive(true);
                GameObject.Find("AnimKontrol").GetComponent<animKontrol>().bolgeSecmeMoveIN();
            }
            if (turIsim == "mucadele")
            {
                sonsuzMenuObje.SetActive(true);
                GameObject.Find("AnimKontrol").GetComponent<animKontrol>().challengeMenuMoveIN();
            }

            

            Vector3 pos = hareketliObjeler.transform.GetChild(1).transform.position;
            pos.x = 400;
            hareketliObjeler.transform.GetChild(1).transform.position = pos;

            aracHiz = 0;
            yield break;
        }

        yield return new WaitForSeconds(0.001f);
        StartCoroutine(arabaAnim(turIsim));

    }

    public void sonsuzBasildi()
    {
        int compStar = 0;
        // Endless mode needs stars on all five asfalt levels 0–4. With stars only on levels 0–3,
        // compStar is 4 and the blocker panel opens instead.
        for (int i = 0; i < 5; i++)
        {
            string starName = "asfaltlevel" + i + "yildiz";
            if (ObscuredPrefs.GetInt(starName) != 0)
            {
                compStar++;
            }
        }
        if (compStar < 5)
        {
            sesKaynagi.Play();

            mucadeleEngelOBJ.SetActive(true);
        }
        else
        {
            sesKaynagi.Play();
            StartCoroutine(arabaAnim("mucadele"));
        }
    }

    public void sonsuzEngelKapat()
    {
        mucadeleEngelOBJ.SetActive(false);
    }

    public void sonsuzTekBasildi()
    {
        sesKaynagi.Play();

        PlayerPrefs.SetString("mod", "sonsuz");
        sonsuzMenuObje.SetActive(false);
        loadingPanel.SetActive(true);
        StartCoroutine(loadingCalisma());

    }

    public void sonsuzCokBasildi()
    {
        // Reports the achievement at 100 percent progress with the result ignored, sets online
        // mode and opens the external dashboard.
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID", 100, (bool success) => {  });
        sesKaynagi.Play();

        PlayerPrefs.SetString("mod", "online");
        PlayerPrefs.SetInt("onlineToplam", 0);
        Nextpeer.LaunchDashboard();
    }

    public void leaderboardBasildi()
    {
        sesKaynagi.Play();

        Social.ShowLeaderboardUI();
    }

    public void basarilarBasildi()
    {
        sesKaynagi.Play();

        Social.ShowAchievementsUI();
    }

    public void rateUSBasildi()
    {
        sesKaynagi.Play();

        Application.OpenURL("market://details?id=com.qualerel.carbreak");
    }

    public void ayarlarBasildi()
    {
        sesKaynagi.Play();

        ayarlarPanel.SetActive(true);
        GameObject.Find("AnimKontrol").GetComponent<animKontrol>().ayarlarCalis();
    }

    IEnumerator loadingCalisma()
    {
        // The loading panel stays visible while scene "oyun" loads.
        AsyncOperation async = Application.LoadLevelAsync("oyun");
        yield return async;
        Application.LoadLevel("oyun");
    }

    /// <summary>
    /// Finds the object tagged "gameVersion" and switches on its GVT. GooglePlay hides
    /// googlePlayVersionOBJ and returns 0, and CashPlay hides cashPlayVersionOBJ and returns 1. A
    /// missing tag throws into the catch, which, like any other GVT value, returns 0 with nothing
    /// hidden.
    /// </summary>
    public int gameVersionControl()
    {
        try
        {
            gameVersion versionDegisken = GameObject.FindWithTag("gameVersion").GetComponent<gameVersion>();
            switch (versionDegisken.GVT)
            {
                case gameVersion.gameVersionType.GooglePlay:

                    for (int i = 0; i < googlePlayVersionOBJ.Length; i++)
                    {
                        googlePlayVersionOBJ[i].SetActive(false);
                    }
                    return 0;

                case gameVersion.gameVersionType.CashPlay:

                    for (int i = 0; i < cashPlayVersionOBJ.Length; i++)
                    {
                        cashPlayVersionOBJ[i].SetActive(false);
                    }
                    return 1;

            }
        }
        catch
        {

        }
        return 0;
    }
}
