using UnityEngine;

/// <summary>
/// Sits on each wheel; degiyor is true while the wheel touches ground tagged "zemin".
/// </summary>
public class collisionEvent : MonoBehaviour {

	public bool degiyor;

	void OnTriggerEnter(Collider other) {

		if (other.gameObject.tag == "zemin") {
			degiyor = true;
		}
	}

	void OnTriggerStay(Collider other) {

		if (other.gameObject.tag == "zemin") {
			degiyor = true;
		}
	}

	void OnTriggerExit(Collider other) {

		if (other.gameObject.tag == "zemin") {
			degiyor = false;
		}
	}
}
