/*
 * Spins each direct child about the x axis at 700 degrees per second. On enable, sets the particle
 * material's emissive color.
 */
using UnityEngine;

public class tekerlekAnimAnaMenu : MonoBehaviour {

	public Material particleMat;
	public Color yesilDuman;

	void Update () {

		for (int sayi = 0; sayi < transform.childCount; sayi++) {
			transform.GetChild(sayi).Rotate (Vector3.left * Time.deltaTime * 700);
		}

	}

	void OnEnable () {

		particleMat.SetColor ("_EmisColor", yesilDuman);

	}
}
