// Stand-in for the GUI Animator library: a move-in shows its element at once.
using UnityEngine;

public class GEAnim : MonoBehaviour
{
	public void MoveIn () { gameObject.SetActive (true); }
}

public class GUIAnimSystem
{
	public static readonly GUIAnimSystem Instance = new GUIAnimSystem ();
	public float m_GUISpeed = 1f;
	public bool m_AutoAnimation = true;
}
