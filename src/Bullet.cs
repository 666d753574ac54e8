/*
 * Flies a projectile placed at the ForArrows object along its local right axis, spinning it and,
 * when the shared GeneralScript reports wind, also pushing it along its forward axis. On trigger
 * contact it resolves the hit by tag: a Man gets the Death animation and a scream, while a Bottle
 * is replaced by a particle effect and pays out. After any contact it sets HitThisSheet, stops
 * moving, removes this component, plays Hit and restores normal time.
 */
using UnityEngine;
public class Bullet : MonoBehaviour
{
    public float speed;
    bool active;
    public int Bubencik;
    public string GiveMeName;
    public GeneralScript GS;
    public GameManager gm;
    public GameObject ForArrows;
    public float Offset;

    public AudioSource SndClick;
    
    public bool oneShot;
    public GameObject g;
    public Animator animatr;
    public void SoundPlay(string s)
    {
        GameObject.Find(s).GetComponent<AudioSource>().Play();
    }
    public void Awake()
    {

        oneShot = true;
        gm = FindObjectOfType<GameManager>();
        active = true;
        GS = GameObject.Find("FPSController").GetComponent<GeneralScript>();
        ForArrows = GameObject.Find("ForArrows");
        // Parenting, setting the pose and then unparenting leaves the bullet with the world
        // position and rotation of ForArrows and no parent, wherever it was instantiated.
        transform.parent = ForArrows.transform;
        transform.position = ForArrows.transform.position;
        transform.rotation = ForArrows.transform.rotation;
        transform.parent = null;
    }
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.CompareTag("Man"))
        {          
            animatr = collision.gameObject.GetComponent<Animator>();
            animatr.SetBool("Death",true);
            Debug.Log("NAME " + collision.gameObject.name);    
            GeneralScript.Instance.isMan = true;
            gm.SoundPlay("Screem");
            GetComponent<Rigidbody>().isKinematic = true;       
            Destroy(gameObject);
        }
        else if (collision.gameObject.CompareTag("Bottle")==true)
        {
         
            // oneShot is set in Awake and cleared here, so one bullet scores at most one bottle.
            if (oneShot)
            {
                gm.SoundPlay("Bottle");
                Destroy(gameObject);
                GS.isMan = false;
                g = Instantiate(Resources.Load("ParticleBottle"),
                 collision.gameObject.transform.position,
                 collision.gameObject.transform.rotation) as GameObject;
                GS.currentBottle = GS.currentBottle + 1;
                GeneralScript.Instance.Money += 30;
                oneShot = false;
                Destroy(collision.gameObject);
            }
        }
        else if(collision.gameObject.CompareTag("Miss"))
        {
            
        }

        // This runs for every tag, including Man and Bottle, because Destroy(gameObject) takes
        // effect only at the end of the frame.
        GS.HitThisSheet = true;
        active = false;
        Destroy(this);
        SoundPlay("Hit");
        transform.name = "UsingArrow";
        Time.timeScale = 1.0f;
    }
    void Update()
    {
        // Spins 900 degrees a second (15 a frame at 60 fps), whatever the frame rate.
        transform.Rotate(new Vector3(900 * Time.deltaTime, 0, 0));
        // Both branches move speed units a second along local right, and wind adds WindSpeed times
        // Offset along forward.
        if (GS.WindHave)
        {
            if (active)
            {
                transform.position += transform.right * speed * Time.deltaTime;
                // Wind drift is scaled by deltaTime like the flight, so it stops at timeScale zero.
                transform.position += transform.forward * GS.WindSpeed*Time.deltaTime*Offset;              
            }
            
        }
        else 
        {
            if (active)
            {
                transform.position += transform.right * speed * Time.deltaTime;               
            } 
        }
        
    }
}
