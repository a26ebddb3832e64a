/*
 * Steps through an array of frame objects, showing each for 0.07 seconds and hiding the previous
 * one, then restarts the whole cycle by starting Start again.
 */
using UnityEngine;
using System.Collections;

public class bayrakAnim : MonoBehaviour {
	
	public GameObject[] bayrakAnimler;

	private IEnumerator Start() {

		// Starting at 1 keeps i-1 a valid index. The first element is only ever switched off,
		// never on.
		for(int i=1;i<= bayrakAnimler.Length-1; i++) {
			bayrakAnimler[i-1].SetActive(false);
			bayrakAnimler[i].SetActive(true);
			yield return new WaitForSeconds(0.07f);
			if(i == bayrakAnimler.Length-1) {
				bayrakAnimler[i].SetActive(false);
			}
		}

		StartCoroutine(Start());
	}



}
