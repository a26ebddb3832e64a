/*
 * Scrolls left at 100 units per second and jumps back to x 15 once past −285.
 */
using UnityEngine;

public class platformAnimAnaMenu : MonoBehaviour {

	Vector3 pos;

	void Update () {

		transform.Translate (Vector3.left * Time.deltaTime * 100);

		if (transform.position.x <= -285) {
			pos = transform.position;
			pos.x = 15;
			transform.position = pos;

		}

	}

}
