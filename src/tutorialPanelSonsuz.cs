/*
 * Shows the tutorial panel automatically the first time the component is enabled, and lets buttons
 * reopen or close it afterwards. The PlayerPrefs key "tutorialSonsuz" records whether it has
 * already been shown, and "dil" selects the EN or TR sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorialPanelSonsuz : MonoBehaviour
{

    public GameObject tutorialPanel;
    public Sprite trTutorial;
    public Sprite enTutorial;

    AudioSource sesKaynagi;

    void OnEnable()
    {

        try
        {
            // If no object named "menuKontrol" is found, the exception is swallowed and sesKaynagi
            // keeps its previous value.
            sesKaynagi = GameObject.Find("menuKontrol").GetComponent<AudioSource>();
        }
        catch
        {
        }

        if (PlayerPrefs.GetInt("tutorialSonsuz") == 0)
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

            // Setting the flag means every later enable takes the else branch and hides the panel.
            PlayerPrefs.SetInt("tutorialSonsuz", 1);
        }
        else
        {
            tutorialPanel.SetActive(false);
        }
    }


    public void tutorialDevam()
    {
        tutorialPanel.SetActive(false);
        sesKaynagi.Play();
    }


    public void tutorialBasildi(){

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
