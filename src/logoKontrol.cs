/*
 * Every 0.3 s, re-reads "dil" and sets this Image to the en sprite for 0 or the tr sprite for 1;
 * other values leave it.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class logoKontrol : MonoBehaviour {

    
    public Sprite tr;
    public Sprite en;
    int dilPrefs;
	// Use this for initialization
	void Start ()
    {
        InvokeRepeating("calis", 0.3f, 0.3f);
	}
	
	void calis()
    {
        dilPrefs = PlayerPrefs.GetInt("dil");
        if (dilPrefs == 0)
        {
            GetComponent<Image>().sprite = en;
        }
        else if(dilPrefs == 1)
        {
            GetComponent<Image>().sprite = tr;
        }
    }

}
