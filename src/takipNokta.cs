using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[ExecuteInEditMode]
public class takipNokta : MonoBehaviour {

	public List<Transform> noktalar = new List<Transform>();

	Vector3 lastPos;
	Transform noktaParent;

	void Awake () {

		// Path points are the direct children, in hierarchy order, in place of any the list still holds.
		noktalar.Clear ();
		for(int sayi = 0; sayi < transform.childCount; sayi++ )
			noktalar.Add (transform.GetChild (sayi).transform);
	}

	void Start () {

	}

	void OnDrawGizmos () {

		Transform path = gameObject.GetComponentInChildren<Transform>();

		foreach (Transform pathPos in path) {

			Gizmos.color = Color.red;
			Gizmos.DrawSphere(pathPos.transform.position, 1);
			// The first line starts from the previous draw's last point.
			Gizmos.DrawLine(pathPos.position, lastPos);
			lastPos = pathPos.position;

		}
	}

	//iterator pattern 
	public IEnumerator<Transform> GetPathEnumerator () {

		int index = 0;
		int direction = 1;

		// Endless ping-pong over points: 0,1,2,1,0 for three points; one point repeats. An empty list
		// throws on first read.
		while (true) {

			yield return noktalar [index];

			if (index <= 0)
				direction = 1;
			else if (index >= noktalar.Count - 1)
				direction = -1;
			
			index = Mathf.Clamp (index + direction, 0, noktalar.Count - 1);

		}

	}



}
