/*
 * Every 0.02 seconds, draws this object's LineRenderer between its own first child and the first
 * child of suspansiyon. Any error is ignored.
 */
using UnityEngine;

public class suspansiyonRenderer : MonoBehaviour {

	public GameObject suspansiyon;

	void Start () {
		InvokeRepeating ("calis", 0.02f, 0.02f);
	}

	void calis () {

		try {
			GetComponent<LineRenderer> ().SetPosition (1, suspansiyon.transform.GetChild (0).transform.position);
			GetComponent<LineRenderer> ().SetPosition (0, transform.GetChild (0).transform.position);
		} catch {
		}
	}
}
