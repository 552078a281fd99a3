/*
 * Switches two pairs of objects between active and inactive based on the Arriba flag, which is
 * applied again every frame. While a Player-tagged collider stays in this trigger, the w key sets
 * that flag and the s key clears it.
 */
using UnityEngine;

public class Escaleras : MonoBehaviour {
    [Header("         Escaleras")]
    public GameObject EArA;
    public GameObject EArS;
    public GameObject EAbA;
    public GameObject EAbS;
    [Header("         Posicion")]
    public bool Arriba = false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Arriba)
        {
            EArA.SetActive(false);
            EAbS.SetActive(false);
            EArS.SetActive(true);
            EAbA.SetActive(true);
        }
        else
        {
            EArA.SetActive(true);
            EAbS.SetActive(true);
            EArS.SetActive(false);
            EAbA.SetActive(false);
        }

	}
    void OnTriggerStay2D(Collider2D Other)
    {
        if (Other.tag=="Player")
        {
            if (Input.GetKey("w"))
            {
                Arriba = true;
            }
            // This check runs after the w check, so holding both keys in the same frame leaves
            // Arriba false.
            if (Input.GetKey("s"))
            {
                Arriba = false;
            }
        }
    }
}
