using UnityEngine;

public class Inicio : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Space or a left click starts play; either one alone loads the same scene.
        if (Input.GetKeyDown("space"))
        {
            Application.LoadLevel("pv");
        }
        if (Input.GetMouseButtonDown(0))
        {
            Application.LoadLevel("pv");
        }
    }
    public static void Booton()
    {

    }
}
