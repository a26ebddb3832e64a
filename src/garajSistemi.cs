using UnityEngine;

/// <summary>
/// The garage; sira is the chosen car, the index in the "arac" + sira upgrade keys.
/// </summary>
public class garajSistemi : MonoBehaviour {

	public static int sira;

}
