/*
 * Holds a map's road type; oyunKurucu reads it after spawning the map.
 */
using UnityEngine;

public class platformTur : MonoBehaviour {

	public string tur;

	void Start () {
	
	}

	void Update () {
		
	}

}
