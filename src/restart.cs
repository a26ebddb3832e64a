/*
 * Restart sets the saved score to zero, then reloads the current scene. The other button loads
 * "menu".
 */
using UnityEngine;
using UnityEngine.UI;

public class restart : MonoBehaviour {

	void Update () {
	
	}

	public void basildi (){

		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("skor", 0);

		Application.LoadLevel (Application.loadedLevel);

	}

	public void anaMenuBasildi () {

		Application.LoadLevel ("menu");
	}

}
