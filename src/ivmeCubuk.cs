using UnityEngine;

/// <summary>
/// The throttle bar; hiz is the gear value that ozellikCekme reads from the garage upgrades.
/// </summary>
public class ivmeCubuk : MonoBehaviour {

	public float hiz;

}
