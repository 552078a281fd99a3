/*
 * Moves the player sideways with the a and d keys, counts collected objects tagged Foto, and hides
 * entries of the Abue array on each contact with an object named viejito. The collision callbacks
 * raise CFotos and lower AbueNum, and Update reads both every frame. For each count, Update turns
 * on one frame object, and it loads the Fin scene once CFotos is 4 and AbueNum is 0.
 */
using UnityEngine;

public class controldor : MonoBehaviour {
    private Rigidbody2D rigi;
    public int AbueNum = 14;
    public GameObject[] Abue;
    public int CFotos;
    public GameObject CuadroC;
    public GameObject CuadroU;
    public GameObject CuadroD;
    public GameObject CuadroT;
    // Use this for initialization
    void Awake () {
        rigi = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("d"))
        {
            gameObject.transform.localScale = new Vector3(0.2311729f, 0.2311729f, 0.2311729f);
            rigi.velocity = new Vector2(5f, 0f);
        }
        // This check runs after the d check, so holding both keys ends the frame with velocity -5
        // and the mirrored scale.
        if (Input.GetKey("a"))
        {
            gameObject.transform.localScale = new Vector3(-0.2311729f, 0.2311729f, 0.2311729f);
            rigi.velocity = new Vector2(-5f, 0f);
        }
        if (Input.GetKeyUp("d"))
        {
            rigi.velocity = new Vector2(0f, 0f);
        }
        if (Input.GetKeyUp("a"))
        {
            rigi.velocity = new Vector2(0f, 0f);
        }
        if (Input.GetKeyUp("p"))
        {
            Application.LoadLevel("Mine");
        }//solo para nosotros
        if (CFotos == 1)
        {
            CuadroC.SetActive(true);
        }
        if (CFotos == 2)
        {
            CuadroU.SetActive(true);
        }
        if (CFotos == 3)
        {
            CuadroD.SetActive(true);
        }
        if (CFotos == 4)
        {
            CuadroT.SetActive(true);
        }
        if (CFotos == 4 && AbueNum == 0)
        {
            Application.LoadLevel("Fin");
        }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Foto")
        {
            CFotos++;
            // The tag is removed first because Destroy takes effect later, and a repeated stay
            // callback in the meantime must not count the object again.
            collision.gameObject.tag = "Untagged";
            Destroy(collision.gameObject);
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "viejito" && AbueNum > 0)
        {
            // Hides the entry at AbueNum before decrementing, so with 14 the order is 14, 13, ...
            // 1; a contact after zero hides nothing.
            Abue[AbueNum].SetActive(false);
            AbueNum -= 1;
        }
    }
}
