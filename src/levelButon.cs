/*
 * Rebuilds the level-select grid from saved progress each time the object is enabled. On the first
 * enable it shows the tutorial and saves a flag so it does not open by itself again. Each enable
 * then blanks every level's stars and fills them from the stored counts. It also locks any level
 * whose previous level has no stars. The public methods close or reopen the tutorial and play the
 * click sound found here.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;


public class levelButon : MonoBehaviour
{

    string levelYildizIsim;
    Transform childObje;
   public Sprite doluYildiz;
   public Sprite bosYildiz;
    public Sprite trTutorial;
    public Sprite enTutorial;
    public Sprite kilitli;
    public Sprite kilitsiz;
    public Text levelDegerText;
    public GameObject tutorialPanel;
    AudioSource sesKaynagi;

	void OnEnable ()
    {
        try
        {
            // If no "menuKontrol" object exists, the exception is swallowed and sesKaynagi stays
            // unset, yet both tutorial methods play it.
            sesKaynagi = GameObject.Find("menuKontrol").GetComponent<AudioSource>();
        }
        catch
        {
        }

        // A "dil" value other than 0 or 1 leaves the panel's current sprite in place.
        if(PlayerPrefs.GetInt("tutorialLevel")==0)
        {
            tutorialPanel.SetActive(true);
            if(PlayerPrefs.GetInt("dil")==0)
            {
                tutorialPanel.GetComponent<Image>().sprite = enTutorial;
            }
            if (PlayerPrefs.GetInt("dil") == 1)
            {
                tutorialPanel.GetComponent<Image>().sprite = trTutorial;
            }
            PlayerPrefs.SetInt("tutorialLevel",1);
        }
        else
        {
            tutorialPanel.SetActive(false);
        }

        string bolge = PlayerPrefs.GetString("bolge");
        // The children of this grandchild are the level buttons, and button index i matches saved
        // key index i.
        childObje = transform.GetChild(0).GetChild(0).transform;

       
        for (int j = 0; j < childObje.transform.childCount; j++)
        {
            for (int r = 0; r < 3; r++)
            {
                // The path is built from names, so each button needs a unique name and a
                // "yildizlar" child with at least three images.
                string isim = childObje.name + "/" + childObje.GetChild(j).name + "/" + "yildizlar";
                var yildizlar = childObje.parent.Find(isim);
                yildizlar.GetChild(r).GetComponent<Image>().sprite = bosYildiz;
            }
        }


        for (int i = 0; i < childObje.transform.childCount; i++)
        {
            // Region "kar" and button 2 give key "karlevel2yildiz"; a stored 2 fills star images 0
            // and 1. The count indexes images directly, so it must not exceed their number.
            levelYildizIsim = bolge + "level" + i + "yildiz";
            int yildizSayisi = ObscuredPrefs.GetInt(levelYildizIsim);
            for (int y = 0; y < yildizSayisi; y++)
            {
                string isim = childObje.name + "/" + childObje.GetChild(i).name + "/" + "yildizlar";
                var yildizlar = childObje.parent.Find(isim);
                yildizlar.GetChild(y).GetComponent<Image>().sprite = doluYildiz;
            }
        }

        // Starting at 1 means the first level is never locked. A locked button also loses its
        // click handler and has every child hidden.
        for (int i = 1; i < childObje.transform.childCount; i++)
        {
            levelYildizIsim = bolge + "level" + (i - 1) + "yildiz";
            int oncekiYildizSayisi = ObscuredPrefs.GetInt(levelYildizIsim);
            if (oncekiYildizSayisi == 0)
            {
                childObje.transform.GetChild(i).GetComponent<Button>().interactable = false;
                childObje.transform.GetChild(i).GetComponent<levelButonClick>().enabled = false;
                childObje.transform.GetChild(i).GetComponent<Button>().image.sprite = kilitli;
                for (int j = 0; j < childObje.transform.GetChild(i).childCount; j++)
                {
                    childObje.transform.GetChild(i).GetChild(j).gameObject.SetActive(false);
                }
            }
            else
            {
                childObje.transform.GetChild(i).GetComponent<Button>().interactable = true;
                childObje.transform.GetChild(i).GetComponent<levelButonClick>().enabled = true;
                childObje.transform.GetChild(i).GetComponent<Button>().image.sprite = kilitsiz;
                for (int j = 0; j < childObje.transform.GetChild(i).childCount; j++)
                {
                    childObje.transform.GetChild(i).GetChild(j).gameObject.SetActive(true);
                }
            }
        }

        string bolgesi = PlayerPrefs.GetString("bolge");
        if (bolgesi == "toprak")
        {
            levelDegerText.text = "2";
        }
        if (bolgesi == "asfalt")
        {
            levelDegerText.text = "1";
        }
        if (bolgesi == "kar")
        {
            levelDegerText.text = "3";
        }
        if (bolgesi == "col")
        {
            levelDegerText.text = "4";
        }


        // Going through Vector2 drops z, which is written back as 0.
        Vector2 pos = childObje.localPosition;
        pos.x = 400;
        childObje.localPosition = pos;
    }


    public void tutorialDevam()
    {
        tutorialPanel.SetActive(false);
        sesKaynagi.Play();
    }
    public void tutorialBasildi()
    {
        tutorialPanel.SetActive(true);
        if (PlayerPrefs.GetInt("dil") == 0)
        {
            tutorialPanel.GetComponent<Image>().sprite = enTutorial;
        }
        if (PlayerPrefs.GetInt("dil") == 1)
        {
            tutorialPanel.GetComponent<Image>().sprite = trTutorial;
        }
        sesKaynagi.Play();
    }



}
