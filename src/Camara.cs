using UnityEngine;

public class Camara : MonoBehaviour {
    public GameObject Pj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Follows the player on x and y; z stays at -10 so the camera sits in front of the 2D
        // scene.
        gameObject.transform.position = new Vector3(Pj.transform.position.x, Pj.transform.position.y, -10);
	}
}
