/*
 * Moves this transform after target each frame: x eases toward the target plus a look-ahead, y
 * toward two units above it, while local x slides toward fixed values at start, when braking, or
 * on a bottom contact.
 */
using UnityEngine;

public partial class smoothFollow2D : MonoBehaviour {
	public void OnEnable()
	{
		fren = false;
		basarisizBitis = false;
		bitti = false;
		targetArac = true;
		dipCollider = false;
		thisTransform = transform;
	}
	
	public void Update()
	{
		if (dipCollider)
		{
			transform.localPosition = new Vector3(Mathf.MoveTowards(transform.localPosition.x, 26, Time.deltaTime * 20), transform.localPosition.y, transform.localPosition.z);
		}
		if (!basarisizBitis)
		{
			if (!fren)
			{
				ileriGorus = 7;
			}
		}
		else
		{
			ileriGorus = Mathf.Lerp(ileriGorus, 1, Time.deltaTime);
		}
		Vector3 p = thisTransform.position;
		// Each axis keeps its own velocity component but shares smoothTime.
		p.x = Mathf.SmoothDamp(p.x, target.position.x + ileriGorus, ref velocity.x, smoothTime);
		thisTransform.position = p;
		Vector3 q = thisTransform.position;
		q.y = Mathf.SmoothDamp(q.y, target.position.y + 2, ref velocity.y, smoothTime);
		thisTransform.position = q;
		if (!bitti)
		{
			transform.localPosition = new Vector3(Mathf.MoveTowards(transform.localPosition.x, 16, Time.deltaTime * 30), transform.localPosition.y, transform.localPosition.z);
			// The start slide moves local x toward 16 at 30 units per second and ends once it
			// drops below 17; smoothTime then tightens to 0.12.
			if (transform.localPosition.x < 17)
			{
				bitti = true;
				smoothTime = 0.12f;
			}
		}
		if (fren)
		{
			// While braking, the reset to 7 above is skipped, so the look-ahead eases gradually
			// toward 2.5.
			ileriGorus = Mathf.Lerp(ileriGorus, 2.5f, Time.deltaTime);
			if (!basarisizBitis)
			{
				transform.localPosition = new Vector3(Mathf.MoveTowards(transform.localPosition.x, 11, Time.deltaTime * 4), transform.localPosition.y, transform.localPosition.z);
			}
			else
			{
				transform.localPosition = new Vector3(Mathf.MoveTowards(transform.localPosition.x, 14, Time.deltaTime * 4), transform.localPosition.y, transform.localPosition.z);
			}
		}
	}
}
