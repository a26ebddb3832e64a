using UnityEngine;

[System.Serializable]
public partial class smoothFollow2D : MonoBehaviour {
	public smoothFollow2D()
	{
		smoothTime = 0.3f;
	}
	
	public virtual void OnEnable()
	{
		fren = false;
		basarisizBitis = false;
		bitti = false;
		targetArac = true;
		dipCollider = false;
		thisTransform = transform;
	}
	
	public virtual void Update()
	{
		bool ax = true;
		bool divingNow = dipCollider;
		if (divingNow)
		{
			transform.localPosition = new Vector3(Mathf.MoveTowards(transform.localPosition.x, (float)26, (Time.deltaTime * (float)20)), transform.localPosition.y, transform.localPosition.z);
		}
		bool needsWideLook = basarisizBitis;
		if (!needsWideLook)
		{
			bool breakNow = fren;
			if (!breakNow)
			{
				ileriGorus = (float)7;
			}
		}
		else
		{
			ileriGorus = Mathf.Lerp(ileriGorus, (float)1, Time.deltaTime);
		}
		// Camera x aims ileriGorus units ahead of the target, e.g. a target at 10 with look-ahead
		// 7 gives 17.
		float dx = Mathf.SmoothDamp(thisTransform.position.x, (target.position.x + ileriGorus), ref velocity.x, smoothTime);
		Vector3 p = thisTransform.position;
		float num1 = p.x = (float)dx;
		Vector3 o = p;
		thisTransform.position = o;
		// Height follows two units above the target.
		float iy = Mathf.SmoothDamp(thisTransform.position.y, (target.position.y + 2), ref velocity.y, smoothTime);
		Vector3 q = thisTransform.position;
		float num2 = q.y = (float)iy;
		Vector3 m = q;
		thisTransform.position = m;
		bool isFinished = bitti;
		if (!isFinished)
		{
			transform.localPosition = new Vector3(Mathf.MoveTowards(transform.localPosition.x, (float)16, (Time.deltaTime * (float)30)), transform.localPosition.y, transform.localPosition.z);
			// The start-up zoom ends once local x falls below 17; after that bitti stays set and
			// following tightens to a 0.12 s smooth time.
			bool stopZoom = transform.localPosition.x >= 17;
			if (!stopZoom)
			{
				bitti = true;
				smoothTime = 0.12f;
			}
		}
		bool brakingNow = fren;
		// While braking, look-ahead eases toward 2.5 and local x moves to 11, or 14 after a failed
		// run.
		if (brakingNow == ax)
		{
			ileriGorus = Mathf.Lerp(ileriGorus, 2.5f, Time.deltaTime);
			bool missed = basarisizBitis;
			if (!missed)
			{
				transform.localPosition = new Vector3(Mathf.MoveTowards(transform.localPosition.x, (float)11, (Time.deltaTime * (float)4)), transform.localPosition.y, transform.localPosition.z);
			}
			else
			{
				transform.localPosition = new Vector3(Mathf.MoveTowards(transform.localPosition.x, (float)14, (Time.deltaTime * (float)4)), transform.localPosition.y, transform.localPosition.z);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
