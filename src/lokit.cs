/*
 * Patrols an object left and right at a random speed between -2 and 2. It reverses when its x
 * reaches br1 while moving right or br11 while moving left. Update shows deri, izk or resp to
 * match the direction. Touching a Player-tagged object zeroes its velocity, activates dilog and
 * deactivates pdre.
 */
using UnityEngine;

public class lokit : MonoBehaviour {
    public GameObject deri;
    public GameObject izk;
    public GameObject resp;
    Rigidbody2D rigi;
    public float vel;
    public GameObject br1;
    public GameObject br11;
    public GameObject pdre;
    public GameObject dilog;
    // Use this for initialization
    void Awake()
    {
        rigi = GetComponent<Rigidbody2D>();
    }
    void Start () {
        deri.SetActive(false);
        izk.SetActive(false);
        resp.SetActive(true);
        vel = Random.Range(-2f,2f);
    }
	
	// Update is called once per frame
	void Update () {
        rigi.velocity = new Vector2(vel, 0);
        // If vel is exactly 0, neither branch runs, so resp stays shown from Start and the object
        // does not move.
        if (vel>0)
        {
            deri.SetActive(true);
            izk.SetActive(false);
            resp.SetActive(false);
        }
        if(vel < 0)
        {
            deri.SetActive(false);
            izk.SetActive(true);
            resp.SetActive(false);
        }
        // Because the check requires vel > 0, an object already turned back past br1 is not
        // flipped again while it moves away.
        if (transform.position.x >=br1.transform.position.x && vel > 0)
        {
            rigi.velocity = new Vector2(0, 0);
            vel *= -1;
            rigi.velocity = new Vector2(vel, 0);
        }
        if (transform.position.x <= br11.transform.position.x && vel < 0)
        {
            rigi.velocity = new Vector2(0, 0);
            vel *= -1;
            rigi.velocity = new Vector2(vel, 0);
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            rigi.velocity = new Vector2(0, 0);
            dilog.SetActive(true);
            pdre.SetActive(false);
        }
    }
}
