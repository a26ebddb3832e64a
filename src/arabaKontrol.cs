/*
 * Drives a four-wheel car along x with motor torque scaled by gaz, pinning z and rotation every
 * physics step. When forward speed drops to 1 or below, the car freezes, and tekrarHizlanma
 * restarts it 0.1 s later unless nitro is set. A frozen car resting in a "nitroZone" gets a
 * stronger restart and motion blur. Each frame, the wheel meshes spin by rpm and are placed by a
 * downward raycast.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class arabaKontrol : MonoBehaviour {
	private Rigidbody rb;
	public aracOzellik aracozellik;
	public WheelCollider onSol;
	public WheelCollider onSag;
	public WheelCollider arkaSol;
	public WheelCollider arkaSag;
	public Transform onSolT;
	public Transform onSagT;
	public Transform arkaSolT;
	public Transform arkaSagT;
	public float yavaslamaHizi;
    public float gaz;
    public float tekerDonme;
    public Button frenButon;
    public bool nitro;
	// Use this for initialization
	void  Start () {
		rb = GetComponent<Rigidbody> ();
        // Initial push of 3 along x.
        rb.velocity = new Vector3(3, 0, rb.velocity.z);
        nitro = false;
	}
	
	// Update is called once per frame
	void  Update () {
        tekerlekDonme();
        WheelPosition();
        
	}
	private void  FixedUpdate () {
        aracKontrol ();
        hizKontrol();
        // A new coroutine starts on every physics step; each one started while the car is frozen
        // restarts it after 0.1 s.
        StartCoroutine(tekrarHizlanma());
	}
    public void frenBasildi()
    {
        // aracKontrol multiplies by −1, so gaz −1 gives +tork, the opposite sign to the driving
        // torque.
        gaz = -1;
        frenButon.interactable = false; frenButon.GetComponent<EventTrigger>().enabled = false;
    }
    private void hizKontrol()
    {
        // Freezing here, together with the restart in tekrarHizlanma, makes a slow car stop and
        // relaunch in cycles.
        if (rb.velocity.x <= 1)
        {

            rb.velocity = new Vector3(0, rb.velocity.y, rb.velocity.z);
            gaz = 0;
            tekerDonme = 0;
            rb.constraints = RigidbodyConstraints.FreezeAll;
        }
    }
    private IEnumerator tekrarHizlanma()
    {
        if (rb.constraints == RigidbodyConstraints.FreezeAll)
        {
            yield return new WaitForSeconds(0.1f);
            if (!nitro)
            {
                rb.constraints = RigidbodyConstraints.None;
                gaz = 0.7f;
                tekerDonme = 15;
                rb.velocity = new Vector3(3, rb.velocity.y, rb.velocity.z);
            }
        }
    }
	private void aracKontrol(){
        // Torque is tork × −1 × gaz, so gaz 0.7 gives −0.7·tork on all four wheels.
        arkaSol.motorTorque = aracozellik.tork * -1 * gaz;
        arkaSag.motorTorque = aracozellik.tork * -1 * gaz;
        onSol.motorTorque = aracozellik.tork * -1 * gaz;
        onSag.motorTorque = aracozellik.tork * -1 * gaz;
        

        // Pins z at −7.69, yaw at −90.0545 and roll at 0, keeping the car moving on one plane.
        Vector3 yon = transform.position;
        yon.z = -7.69f;
        transform.position = yon;
        
        Vector3 rotation = transform.eulerAngles;
        rotation.y = -90.0545f;
        rotation.z = 0;
        transform.eulerAngles = rotation;
        // Brake torque is set while the down input is held and cleared when it is let go.
        if (Input.GetAxis("Vertical") < -0.2)
        {
            arkaSol.brakeTorque = yavaslamaHizi;
            arkaSag.brakeTorque = yavaslamaHizi;
            onSol.brakeTorque = yavaslamaHizi;
            onSag.brakeTorque = yavaslamaHizi;
        }
        else
        {
            arkaSol.brakeTorque = 0;
            arkaSag.brakeTorque = 0;
            onSol.brakeTorque = 0;
            onSag.brakeTorque = 0;
        }
    }
    void OnTriggerStay(Collider collision)
    {
        // Works only while the car is frozen; setting nitro stops tekrarHizlanma from overriding
        // this launch at gaz 2 and speed 5.
        if (collision.gameObject.tag == "nitroZone" && rb.constraints == RigidbodyConstraints.FreezeAll)
        {
            nitro = true;
            rb.constraints = RigidbodyConstraints.None;
            gaz = 2f;
            tekerDonme = 15;
            rb.velocity = new Vector3(5, rb.velocity.y, rb.velocity.z);
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = true;
        }
    }
    private void tekerlekDonme()
    {
        // Degrees per frame are rpm × tekerDonme × deltaTime, so tekerDonme 0 stops the visual
        // spin.
        onSolT.Rotate(onSol.rpm * tekerDonme * Time.deltaTime, 0, 0);
        onSagT.Rotate(onSag.rpm * tekerDonme * Time.deltaTime, 0, 0);
        arkaSolT.Rotate(arkaSol.rpm * tekerDonme * Time.deltaTime, 0, 0);
        arkaSagT.Rotate(arkaSag.rpm * tekerDonme * Time.deltaTime, 0, 0);
    }
    private void WheelPosition()
    {
        Vector3 position;
        RaycastHit hit;
        // Casts along −forward for radius + suspensionDistance. On a hit, the mesh sits one radius
        // from the hit point; on a miss, it hangs at full suspension length.
        if (Physics.Raycast(onSol.transform.position, -onSol.transform.forward, out hit, onSol.radius + onSol.suspensionDistance))
        {
            position = hit.point + onSol.transform.forward * onSol.radius;
        }
        else
            position = onSol.transform.position - onSol.transform.forward * onSol.suspensionDistance;
        onSolT.position = position;
        if (Physics.Raycast(onSag.transform.position, -onSag.transform.forward, out hit, onSag.radius + onSag.suspensionDistance))
        {
            position = hit.point + onSag.transform.forward * onSag.radius;
        }
        else
            position = onSag.transform.position - onSag.transform.forward * onSag.suspensionDistance;
        onSagT.position = position;
        if (Physics.Raycast(arkaSol.transform.position, -arkaSol.transform.forward, out hit, arkaSol.radius + arkaSol.suspensionDistance))
        {
            position = hit.point + arkaSol.transform.forward * arkaSol.radius;
        }
        else
            position = arkaSol.transform.position - arkaSol.transform.forward * arkaSol.suspensionDistance;
        arkaSolT.position = position;
        if (Physics.Raycast(arkaSag.transform.position, -arkaSag.transform.forward, out hit, arkaSag.radius + arkaSag.suspensionDistance))
        {
            position = hit.point + arkaSag.transform.forward * arkaSag.radius;
        }
        else
            position = arkaSag.transform.position - arkaSag.transform.forward * arkaSag.suspensionDistance;
        arkaSagT.position = position;
    }
}
/// <summary>
/// Holds only the torque value that aracKontrol reads.
/// </summary>
[System.Serializable]
public class aracOzellik{
	public float tork;
}
