/*
 * Runs one car through a braking run toward a finish marker. Awake finds scene objects, tunes each
 * WheelCollider and spawns one dirt emitter per wheel. FixedUpdate gives a single launch push,
 * caps forward speed at maxHiz/5, applies torque and syncs the wheel meshes. The brake button only
 * works after the car enters the "frenAktifCollider" trigger; pressing it lowers maxHiz step by
 * step, so the cap drops and the car slows. Trigger flags and the stop check in hizKontrol decide
 * between bitisBasarili and bitisBasarisiz, while timers poll distance, brake state and sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;


public class RearWheelDrive : MonoBehaviour {

	
	private oyunKontrol oyunKontrolScript;
	/// <summary>
	/// Chooses between the two desert brake profiles in frenBasildi; the default is Kısa.
	/// </summary>
	public enum colMesafesi{Kısa,Uzun};
    public arabaOzellik aracozellik;
    private WheelCollider[] wheels;
    public GameObject toprak;
    public GameObject boomSesOBJ;
    public Transform bitisCollider;
    public Button frenButon2;

    /// <summary>
    /// Static, so every instance shares these flags; Start resets both whenever a scene loads.
    /// </summary>
    public static bool basla;
    public static bool frenBas;
    /// <summary>
    /// Set by hizKontrol when the car stops without touching dipCollider, or by basarisizBitis2
    /// when the car is still inside both end triggers after 2.5 s.
    /// </summary>
    public bool bitisBasarili;

    /// <summary>
    /// Once set, the speed cap stops applying and the brake button can no longer be re-enabled.
    /// </summary>
    public bool basarisizDegdi;
    public bool bitisBasarisiz;
    public bool bitisCollider2;
    public bool bitisBasarisiz2;
    public bool baslayabilir;

    private bool tekerDegiyor;
    private bool frenAktif;
    private bool fren2basiliyor;
    private bool particleBasarisiz;
    private bool dipColliderDegdi;

    public float tekerlekBuyukluk;
    public float gaz;
    public float mesafe;
    public float mesafeBaslangic;
    private Rigidbody rb;
    private GameObject particleParent;
    private GameObject mesafeOlcerObje;
    private GameObject tekerlekTransform;

    public smoothFollow2D jsScript;
    private float m1; //mesafe
    private float m2; //mesafe
    private AudioSource motorSesi;
    private bool PatlamaEffectOn;
    public GameObject particleColliderOBJ;
    public bool frenAktifTutorial;
    /// <summary>
    /// Counts every entry into a "kayalik" trigger; only the first entry plays the rock effect.
    /// </summary>
    private int kayalikSayac;
    private int dipColliderSayac;
	public colMesafesi colMesafesiDeger = RearWheelDrive.colMesafesi.Kısa; 
    private float motorSesiGidecek;

    private void  Awake()
    {
		// Runs the game 30% faster; restartBasildi sets the same value again before it reloads.
		Time.timeScale =1.3f;
        jsScript = Camera.main.gameObject.GetComponent<smoothFollow2D>();
        frenAktif = false;
		// The order matters: objeBulma finds particleParent, tekerlekAyarlamalari fills wheels,
		// and dumanSpawn needs both.
		objeBulma ();
        rb = this.gameObject.GetComponent<Rigidbody>();
		tekerlekAyarlamalari ();
        dumanSpawn();
        m1 = bitisCollider.transform.position.x;
        m2 = mesafeOlcerObje.transform.position.x;
        // Uses the same divisor as mesafeOlcme, so the start distance and the live distance share
        // a scale; 31.504 units apart gives 20.
        mesafeBaslangic = Mathf.Abs(m1 - m2) / 1.5752f;

        // 0 mutes and 1 unmutes; any other stored value leaves the AudioSource unchanged.
        sesPrefs = PlayerPrefs.GetInt("ses");
        if (sesPrefs == 0)
        {
            GetComponent<AudioSource>().enabled = false;
        }
        if (sesPrefs == 1)
        {
            GetComponent<AudioSource>().enabled = true;
        }
    }
    private void  Start()
    {
        motorSesi = GetComponent<AudioSource>();
       bitisBasarisiz2 = false;
       bitisCollider2 = false;
       particleBasarisiz = false;
       frenBas= false;
       bitisBasarisiz= false;
       bitisBasarili= false;
       baslayabilir = false;
       basla= true;
       basarisizDegdi = false;
       dipColliderDegdi = false;
        kayalikSayac = 0;
        // Needs a scene object named "oyunKurucu" that carries an oyunKontrol component.
        oyunKontrolScript = GameObject.Find("oyunKurucu").GetComponent<oyunKontrol>();
        EventTrigger trigger = frenButon2.GetComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerDown;
        // On level 0 of the asphalt area in level mode, the button calls tutorialFren instead of
        // frenBasildi.
        if(PlayerPrefs.GetString("mod") == "level" && PlayerPrefs.GetString("bolge") == "asfalt" && PlayerPrefs.GetInt("level") == 0)
        {
            entry.callback.AddListener((eventData) => { oyunKontrolScript.tutorialFren(); });
        }
        else
        {
            entry.callback.AddListener((eventData) => { frenBasildi(); });
        }
        trigger.triggers.Add(entry);
		// These polls replace per-frame checks: distance every 0.05 s, brake button state every
		// 0.03 s, sound setting every 0.1 s.
		InvokeRepeating ("mesafeOlcme", 0.05f, 0.05f);
        InvokeRepeating("frenAktifKontrol", 0.03f, 0.03f);
        InvokeRepeating("sesKontrol",0.1f, 0.1f);
    }
    private void Update()
    {
 
		// frenCalis can take maxHiz below zero on its last step (5 − 7 = −2), so it is clamped
		// back to 0 here.
		if (aracozellik.maxHiz < 0)
            aracozellik.maxHiz = 0;
        motorSesiCalisma();
    }
    public void FixedUpdate() {

        if (PatlamaEffectOn) { }
        // One-time launch once the camera has a target: x velocity becomes maxHiz/13, so 130 gives
        // 13.
        if (jsScript.targetArac && !baslayabilir)
        {
            rb.velocity = new Vector3((aracozellik.maxHiz/13), 0, rb.velocity.z);
            baslayabilir = true;
        }
        if (baslayabilir)
        {
            if (!basarisizDegdi)
            {
                normalHiz();
            }
            dumanKontrol();
            // Each wheel's visual must be child i of tekerlekTransform, in the same order that
            // GetComponentsInChildren returned the colliders.
            foreach (WheelCollider wc in wheels) {
				wc.motorTorque = aracozellik.tork*gaz;
				for(int i=0; i<wheels.Length;i++)
				{   
					Quaternion quart;
					Vector3 pos;
					wheels [i].GetWorldPose (out pos, out quart);
					tekerlekTransform.transform.GetChild(i).position = pos;
					tekerlekTransform.transform.GetChild(i).rotation = quart;
				}
			}//foreach
            // Any grounded wheel resets the count, so with four wheels it reaches 4 only when all
            // four are airborne, and then the button is disabled.
            int havadakiTeker = 0;
            for (int i = 0; i < wheels.Length; i++)
            {
                if (wheels[i].GetComponent<collisionEvent>().degiyor)
                {
                    havadakiTeker = 0;
                    // Re-enabled only after the brake zone was reached, outside the fail zone, and
                    // before the brake has been pressed.
                    if(frenAktif && !basarisizDegdi && !fren2basiliyor)
                    {
                        frenButon2.interactable = true;
                        frenButon2.GetComponent<EventTrigger>().enabled = true;
                    }
                }
                else
                {
                    havadakiTeker++;
                    if (havadakiTeker == 4)
                    {
                        frenButon2.interactable = false;
                        frenButon2.GetComponent<EventTrigger>().enabled = false;
                    }
                }
            }

            hizKontrol();
        }
	}//fixed
    private void normalHiz()
    {
        Vector3 vel = rb.velocity;
        // Braking lowers maxHiz, which lowers this cap: maxHiz 100 allows 20, and maxHiz 50 allows
        // 10.
        if (vel.x > aracozellik.maxHiz/5)
            vel.x = aracozellik.maxHiz/5;
        rb.velocity = vel;
    }
    private void hizKontrol()
    {
        // The stop check runs once forward speed falls to 0.1 or below.
        if (rb.velocity.x <= 0.1f)
        {
            if (!basarisizDegdi)
            {
                for (int i = 0; i < wheels.Length; i++)
                {
                    // The car freezes in place if any wheel touches the ground.
                    if (wheels[i].GetComponent<collisionEvent>().degiyor)
                    {
                        rb.velocity = new Vector3(0, rb.velocity.y, rb.velocity.z);
                        gaz = 0;
                        rb.constraints = RigidbodyConstraints.FreezeAll;
                    }
                    // Success is granted on stopping unless the car has touched the drop-off;
                    // this runs for each wheel, even airborne ones.
                    if (!bitisBasarisiz && !dipColliderDegdi)
                    {
                        bitisBasarili = true;
                    }
                }//for
            }//if basarisizbitis degdi degil
            else if (bitisBasarisiz2 && bitisCollider2)
            {
                StartCoroutine(basarisizBitis2());
            }
        }//if hız bitti
    }
    
    /// <summary>
    /// Fires on every physics step while the car overlaps a trigger, so these flags are set again
    /// and again.
    /// </summary>
    void OnTriggerStay(Collider collision)
    {
        

        if (collision.gameObject.tag== "bitisCollider")
        {
            bitisCollider2 = true;
        }

        if (collision.gameObject.tag == "basarisizBitis")
        {
            jsScript.basarisizBitis = true;
            bitisBasarisiz2 = true;
            basarisizDegdi = true;
            // Raises the mass so that the brake's further changes barely move the car.
            rb.mass = 10000;
            fren2basiliyor = false;
        }
    }
    /// <summary>
    /// Clearing these flags on exit makes a pending basarisizBitis2 find them false and grant
    /// nothing.
    /// </summary>
    void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.tag == "bitisCollider")
        {
            bitisCollider2 = false;
        }
        
        if (collision.gameObject.tag == "basarisizBitis")
        {
            bitisBasarisiz2 = false;
        }
    }
    private void OnTriggerEnter(Collider col)
    {
        // Arms the brake: frenAktifKontrol turns the button on at its next tick. Then plays child
        // 2's particles, and its sound if "ses" is 1.
        if (col.gameObject.tag == "frenAktifCollider")
        {
            frenAktif = true;
            frenAktifTutorial = true;
            particleColliderOBJ.transform.GetChild(2).GetComponent<ParticleSystem>().Play();
            if (PlayerPrefs.GetInt("ses")==1)
            {
                particleColliderOBJ.transform.GetChild(2).GetComponent<AudioSource>().Play();
            }
        }
        // Every entry schedules another basarisizBitis 3 s later, but only the first entry hides
        // particleColliderOBJ.
        if (col.gameObject.tag == "dipCollider")
        {
            dipColliderDegdi = true;
            jsScript.dipCollider = true;
            if(dipColliderSayac == 0)
            {
                particleColliderOBJ.SetActive(false);
                dipColliderSayac = 1;
            }
            particleBasarisiz = true;
            Invoke("basarisizBitis", 3f);
        }
        if (col.gameObject.tag == "kayalik")
        {
            kayalikSayac++;
            if(kayalikSayac == 1)
            {
                StartCoroutine(kayalikParticleCalis(col.gameObject));
            }
            
        }
    }
    /// <summary>
    /// Timeline: 0.03 s, then rock particles and sound; 0.12 s, then an upward impulse of
    /// 420000–441990; 0.15 s, then a sideways velocity change (x from −5 to 4, times 3: right 3–12
    /// if positive, else left 0–15); 0.15 s, then the particle object is shown again.
    /// </summary>
    IEnumerator kayalikParticleCalis(GameObject go)
    {
        yield return new WaitForSeconds(.03f);
        go.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
        if (PlayerPrefs.GetInt("ses") == 1)
        {
            boomSesOBJ.GetComponent<AudioSource>().Play();
        }
        yield return new WaitForSeconds(.12f);
        int rndSayiY = Random.Range(42000, 44200);
        rndSayiY *= 10;
        int rndSayiX = Random.Range(-5, 5);
        int rndSayiZ = Random.Range(5, 20);
        rb.AddForce(Vector3.up * rndSayiY, ForceMode.Impulse);
        yield return new WaitForSeconds(0.15f);
        if(rndSayiX > 0)
        {
            rndSayiX *= 3;
            rb.AddForce(Vector3.right * Mathf.Abs(rndSayiX), ForceMode.VelocityChange);
        }
        else
        {
            rndSayiX *= 3;
            rb.AddForce(Vector3.left * Mathf.Abs(rndSayiX), ForceMode.VelocityChange);
        }
        yield return new WaitForSeconds(0.15f);
        particleColliderOBJ.SetActive(true);
    }
    /// <summary>
    /// The car gets the success flag only if it is still inside both triggers after the 2.5 s wait.
    /// </summary>
    IEnumerator basarisizBitis2()
    {
        yield return new WaitForSeconds(2.5f);
        if (bitisBasarisiz2 && bitisCollider2)
        {
            bitisBasarili = true;
        }
    }
    /// <summary>
    /// Runs 3 s after dipCollider: freezes the car, blocks the brake, and sets bitisBasarisiz,
    /// which stops hizKontrol from granting success.
    /// </summary>
    private void basarisizBitis()
    {
        rb.constraints = RigidbodyConstraints.FreezeAll;
        frenButon2.interactable = false;
        frenButon2.GetComponent<EventTrigger>().enabled = false;
        bitisBasarisiz = true;
    }
   
    private void mesafeOlcme()
    {
        m1 = bitisCollider.transform.position.x;
        m2 = mesafeOlcerObje.transform.position.x;
        mesafe = Mathf.Abs(m1 - m2)/ 1.5752f;
    }
    /// <summary>
    /// Puts one toprak under particleParent per wheel, 0.15 below it with emission off. It is
    /// skipped when particleParent already has 4 or more children, and dumanKontrol uses child i
    /// for wheel i.
    /// </summary>
    private void dumanSpawn()
    {
        if(particleParent.transform.childCount < 4)
        {
            for (int i = 0; i < wheels.Length; i++)
            {
                GameObject smoke = Instantiate(toprak, wheels[i].transform.position, Quaternion.identity) as GameObject;
                smoke.transform.parent = particleParent.transform;
                Vector3 smokePos = smoke.transform.position;
                smokePos.y -= .15f;
                smoke.transform.position = smokePos;
                smoke.GetComponent<EllipsoidParticleEmitter>().emit = false;
            }
        }
    }
    /// <summary>
    /// Emits only under grounded wheels, and never after dipCollider has set particleBasarisiz.
    /// </summary>
    private void dumanKontrol()
    {
        for (int i = 0; i < wheels.Length; i++)
        {
            if (wheels[i].GetComponent<collisionEvent>().degiyor)
            {
                if (!particleBasarisiz)
                {
                    particleParent.transform.GetChild(i).GetComponent<EllipsoidParticleEmitter>().emit = true;
                }
                else
                {
                    particleParent.transform.GetChild(i).GetComponent<EllipsoidParticleEmitter>().emit = false;
                }
            }
            else
            {
                particleParent.transform.GetChild(i).GetComponent<EllipsoidParticleEmitter>().emit = false;
            }
        }
    }
    /// <summary>
    /// Until the brake zone is reached, this forces the button off every 0.03 s.
    /// </summary>
    void frenAktifKontrol()
    {
        if (!frenAktif)
        {
            frenButon2.interactable = false;
            frenButon2.GetComponent<EventTrigger>().enabled = false;
        }
        else if (frenAktif && !basarisizDegdi && !fren2basiliyor)
        {
            frenButon2.interactable = true;
            frenButon2.GetComponent<EventTrigger>().enabled = true;
        }
            
    }
	private void objeBulma(){
		bitisCollider = GameObject.Find ("basariliBitis").transform;
		frenButon2 = GameObject.Find ("frenButon").GetComponent<Button> ();
		particleParent = GameObject.Find("particle");
        mesafeOlcerObje = GameObject.Find("mesafeOlcer");
        tekerlekTransform = GameObject.Find("tekerlekTransform");
	}
	private void tekerlekAyarlamalari(){
		wheels = GetComponentsInChildren<WheelCollider>();
		
		for (int i = 0; i < wheels.Length; i++) 
		{
			wheels[i].suspensionDistance = aracozellik.suspansiyonYuksekligi;
			JointSpring spring = wheels[i].suspensionSpring;
			spring.damper = aracozellik.damperAyari;
			wheels[i].suspensionSpring = spring;
			WheelFrictionCurve forwardFriction = wheels[i].forwardFriction;
            // All three listed surfaces set 0.5; any other road name keeps the collider's existing
            // value.
            if (oyunKurucu.yolIsim == "asphalt")
            {
                forwardFriction.asymptoteValue = 0.5f;
            }
            if (oyunKurucu.yolIsim == "dirt")
            {
                forwardFriction.asymptoteValue = 0.5f;
            }
            if (oyunKurucu.yolIsim == "snowy")
            {
                forwardFriction.asymptoteValue = 0.5f;
            }
            wheels[i].forwardFriction = forwardFriction;
		}
		// Puts the wheel meshes in place once, before any physics step.
		for(int i=0; i<wheels.Length;i++) 
		{   
			Quaternion quart;
			Vector3 pos;
			wheels [i].GetWorldPose (out pos, out quart);
			GameObject tekerlekTrans = GameObject.Find ("tekerlekTransform");
			tekerlekTrans.transform.GetChild(i).position = pos;
			tekerlekTrans.transform.GetChild(i).rotation = quart;
		}
	}
	/// <summary>
	/// Locks the button, then starts one frenCalis whose step and interval depend on the road. An
	/// unlisted road name starts none, so maxHiz stays unchanged.
	/// </summary>
	public void frenBasildi(){
		jsScript.fren = true;
		fren2basiliyor = true;
        frenButon2.GetComponent<Button>().interactable = false;
        frenButon2.GetComponent<EventTrigger>().enabled = false;
        if (oyunKurucu.yolIsim == "asphalt")
        {
            StartCoroutine(frenCalis(aracozellik.maxHiz , .09f,7));
        }
        if (oyunKurucu.yolIsim == "dirt")
        {
            StartCoroutine(frenCalis(aracozellik.maxHiz,.12f,6));
        }
        if (oyunKurucu.yolIsim == "snowy")
        {
            StartCoroutine(frenCalis(aracozellik.maxHiz ,.14f,5));
        }
		if (oyunKurucu.yolIsim == "desert") {
			if(colMesafesiDeger == RearWheelDrive.colMesafesi.Kısa){
				StartCoroutine(frenCalis(aracozellik.maxHiz ,.1f,6));
			}
			if(colMesafesiDeger == RearWheelDrive.colMesafesi.Uzun){
				StartCoroutine(frenCalis(aracozellik.maxHiz ,.12f,5));
			}
		}
    }
    /// <summary>
    /// Runs about uzunluk steps and subtracts eksilcek while maxHiz &gt; 0. Asphalt with maxHiz 100
    /// reaches −5 after 15 steps (1.35 s scaled); the loop still runs 100 steps before it sets
    /// frenAktif.
    /// </summary>
    IEnumerator frenCalis(float uzunluk, float saniye,float eksilcek)
    {
        for (int i = 0; i < uzunluk; i++)
        {
            if(!(aracozellik.maxHiz <= 0))
                aracozellik.maxHiz -= eksilcek;
            yield return new WaitForSeconds(saniye);
        }
        frenAktif = true;
    }
	/// <summary>
	/// Resets timeScale and reloads the current scene, which runs Awake and Start again.
	/// </summary>
	public void restartBasildi(){
		Time.timeScale =1.3f;
		Application.LoadLevel(Application.loadedLevel);
	}
	public void geriBasildi(){
		Application.LoadLevel("menu");
	}
	private float anlikHiz;
	private void motorSesiCalisma()
	{
		// Rounded x speed times 5/80: 16 gives 1, so the target pitch is 1.2. Pitch eases toward
		// it and is clamped to the range 0.7–1.6.
		anlikHiz = Mathf.Round(rb.velocity.x) * 5 / 80;
		motorSesi.pitch = Mathf.Lerp (motorSesi.pitch, anlikHiz * 1.2f, Time.deltaTime * 3);
		if (motorSesi.pitch > 1.6f) 
		{
			motorSesi.pitch = 1.6f;
		}
		if (motorSesi.pitch < 0.7f) 
		{
			motorSesi.pitch = 0.7f;
		}
	}
    private int sesPrefs;
    /// <summary>
    /// Polled so that a sound setting changed mid-run takes effect within 0.1 s.
    /// </summary>
    private void sesKontrol()
    {
        sesPrefs = PlayerPrefs.GetInt("ses");
        if (sesPrefs == 0)
        {
            GetComponent<AudioSource>().enabled = false;
        }
        if(sesPrefs == 1)
        {
            GetComponent<AudioSource>().enabled = true;
        }
    }
}
/// <summary>
/// Tuning values edited in the inspector; maxHiz is also changed at runtime by braking and the
/// clamp in Update.
/// </summary>
[System.Serializable]
public class arabaOzellik{
    public float tork;
    public float maxHiz;
    public float hizlanmaGucu;
    public float frenGucu;
    public float suspansiyonYuksekligi;
    public float damperAyari;
    public float yavaslamaSuresi;
}
