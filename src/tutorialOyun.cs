/*
 * Pauses play to show a tutorial image chosen by the saved mode and language, then resumes when
 * the continue button is pressed. Start caches the click AudioSource and the RearWheelDrive on the
 * object tagged "arac", so both button handlers depend on Start having run. basildi mutes the
 * car's audio, shows the panel's parent and freezes time, and devamBasildi undoes those steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorialOyun : MonoBehaviour
{

    public Sprite tutorialLevelTR, tutorialLevelEN;
    public Sprite tutorialChallengeTR, tutorialChallengeEN;
    public GameObject tutorialPanel;
    AudioSource sesKaynagi;
    RearWheelDrive arabaScript;

    void Start()
    {

        arabaScript = GameObject.FindGameObjectWithTag("arac").GetComponent<RearWheelDrive>();
        sesKaynagi = GetComponent<AudioSource>();
    }

    public void basildi()
    {
        sesKaynagi.Play();
        arabaScript.gameObject.GetComponent<AudioSource>().mute = true;
        tutorialPanel.transform.parent.gameObject.SetActive(true);

        // The sprite depends on PlayerPrefs "mod" ("level" or "sonsuz") and "dil" (0 picks the EN
        // sprite, 1 the TR sprite); any other value leaves the current sprite unchanged.
        if (PlayerPrefs.GetString("mod") == "level")
        {
            if (PlayerPrefs.GetInt("dil") == 0)
            {
                tutorialPanel.GetComponent<Image>().sprite = tutorialLevelEN;
            }
            if (PlayerPrefs.GetInt("dil") == 1)
            {
                tutorialPanel.GetComponent<Image>().sprite = tutorialLevelTR;
            }
        }
        if (PlayerPrefs.GetString("mod") == "sonsuz")
        {
            if (PlayerPrefs.GetInt("dil") == 0)
            {
                tutorialPanel.GetComponent<Image>().sprite = tutorialChallengeEN;
            }
            if (PlayerPrefs.GetInt("dil") == 1)
            {
                tutorialPanel.GetComponent<Image>().sprite = tutorialChallengeTR;
            }
        }

        // A time scale of zero stops physics and time-scaled updates while the tutorial is
        // visible.
        Time.timeScale = 0;
    }

    public void devamBasildi()
    {

        tutorialPanel.transform.parent.gameObject.SetActive(false);
        arabaScript.gameObject.GetComponent<AudioSource>().mute = false;
        sesKaynagi.Play();

        // Play resumes at 1.3 rather than 1.0, so this handler sets the game's running speed as
        // well as unpausing.
        Time.timeScale = 1.3f;
    }

}
