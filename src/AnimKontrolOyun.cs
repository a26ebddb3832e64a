using UnityEngine;

/// <summary>
/// Plays GUI Animator move-in animations for each race menu group when the race scripts call these methods.
/// </summary>
public class AnimKontrolOyun : MonoBehaviour {
	public GEAnim[] oyunIci;
	public GEAnim[] basarili;
	public GEAnim[] bitisMenuLevel;
	public GEAnim[] bitisMenuSonsuz;
	public GEAnim[] pauseMenu;
	public GEAnim[] dokunma;

	public void oyunIcıMoveIN(){
		moveIN (oyunIci);
	}
	public void basariliCalis(){
		moveIN (basarili);
	}
	public void bitisMenuLevelMoveIN(){
		moveIN (bitisMenuLevel);
	}
	public void bitisMenuSonsuzMoveIN(){
		moveIN (bitisMenuSonsuz);
	}
	public void PauseMenuMoveIN(){
		moveIN (pauseMenu);
	}
	public void dokunmaCalis(){
		moveIN (dokunma);
	}
	void moveIN(GEAnim[] grup){
		for (int i = 0; i < grup.Length; i++) {
			grup[i].MoveIn();
		}
	}
}
