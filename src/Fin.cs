using UnityEngine;

public class Fin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Pressing P reloads the scene named "Mine".
        if (Input.GetKeyUp("p"))
        {
            Application.LoadLevel("Mine");
        }//para nosotros
    }
}
