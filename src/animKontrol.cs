/*
 * Plays the move-in animation of groups of GEAnim menu elements. Start sets the GUIAnimSystem
 * speed to 1.05 and turns off automatic animation, so elements move only when one of the public
 * methods, such as a UI event handler, calls MoveIn.
 */
using UnityEngine;

public class animKontrol : MonoBehaviour {
	public GEAnim[] anaMenu;
	public GEAnim[] bolgeSecme;
    public GEAnim[] levelMenu;
    public GEAnim[] challengeMenu;
    public GEAnim[] ortakMenu;
    public GEAnim ayarlarOBJ;
    // Use this for initialization
    void Start () {
        GUIAnimSystem.Instance.m_GUISpeed = 1.05f;
        GUIAnimSystem.Instance.m_AutoAnimation = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Each method calls MoveIn on every element of one array; an empty array does nothing.
	/// </summary>
	public void anaMenuMoveIN(){
		for (int i = 0; i < anaMenu.Length; i++) {
			anaMenu[i].MoveIn();
		}
	}
	public void bolgeSecmeMoveIN(){
		for (int i = 0; i < bolgeSecme.Length; i++) {
			bolgeSecme[i].MoveIn();
		}
	}
    public void levelMenuMoveIN()
    {
        for (int i = 0; i < levelMenu.Length; i++)
        {
            levelMenu[i].MoveIn();
        }
    }
    public void challengeMenuMoveIN()
    {
        for (int i = 0; i < challengeMenu.Length; i++)
        {
            challengeMenu[i].MoveIn();
        }
    }
    public void ortakMenuMenuMoveIN()
    {
        for (int i = 0; i < ortakMenu.Length; i++)
        {
            ortakMenu[i].MoveIn();
        }
    }
    public void ayarlarCalis()
    {
        ayarlarOBJ.MoveIn();
    }
}
