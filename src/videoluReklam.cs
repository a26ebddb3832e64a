/*
 * Offers a rewarded video through Unity Ads and logs its start and finish to the analytics object
 * found in Awake. A finished video stores "videoluReklam" = 1 and reloads the current scene,
 * whereas cikisBasildi stores 0, calls finishEvent on "oyunKurucu" and hides this object's parent.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class videoluReklam : MonoBehaviour
{

    GoogleAnalyticsV3 googleAnalytics;
    string eventCategory;

    void Awake()
    {

        try
        {
            // If no object named "GAv3" exists, the lookup's exception is swallowed and
            // googleAnalytics is left unassigned.
            googleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();
        }
        catch
        {
        }

        // With an empty category, every event is logged under the category "VideoADS".
        eventCategory = string.Empty;
    }


    public void Basildi()
    {

        // If the placement is not ready, the press does nothing.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            googleAnalytics.LogEvent(eventCategory + "VideoADS", "Video Started", string.Empty, 1);
            Debug.Log("Video Started");

            Advertisement.Show("rewardedVideo", new ShowOptions
            {
                resultCallback = result =>
                {
                    // Only the "Finished" result grants the reward; any other result leaves the
                    // flag and the scene unchanged.
                    if (result.ToString() == "Finished")
                    {
                        googleAnalytics.LogEvent(eventCategory + "VideoADS", "Video Finished", string.Empty, 1);
                        Debug.Log("Video Finished");

                        PlayerPrefs.SetInt("videoluReklam", 1);
                        Application.LoadLevel(Application.loadedLevel);
                    }
                }
            });
        }

    }

    public void cikisBasildi()
    {

        PlayerPrefs.SetInt("videoluReklam", 0);
        GameObject.Find("oyunKurucu").GetComponent<oyunKontrol>().finishEvent();
        transform.parent.gameObject.SetActive(false);

    }
}
