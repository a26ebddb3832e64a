using UnityEngine;

/// <summary>
/// Tells the scripts which store build this is; the objects of the other build are hidden by them.
/// </summary>
public class gameVersion : MonoBehaviour {

	public enum gameVersionType { GooglePlay, CashPlay }

	public gameVersionType GVT;

}
