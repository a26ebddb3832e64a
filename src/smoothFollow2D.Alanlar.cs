/*
 * Holds the camera follower's tuning fields and state flags; its Start, which subclasses may
 * override, takes the first active object tagged "arac" as target.
 */
using UnityEngine;

public partial class smoothFollow2D : MonoBehaviour {
	public float smoothTime = 0.3f;
	public Transform target;
	public Transform thisTransform;
	public Vector2 velocity;
	public float ileriGorus;
	public bool fren;
	public bool basarisizBitis;
	public bool bitti;
	public bool targetArac;
	public bool dipCollider;

	public virtual void Start()
	{
		// The camera follows the car that oyunKurucu spawned.
		target = GameObject.FindWithTag("arac").transform;
	}
}
