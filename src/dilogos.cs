using UnityEngine;

public class dilogos : MonoBehaviour {
    /// <summary>
    /// Seconds since this object started existing.
    /// </summary>
    float tiempo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        tiempo += Time.deltaTime;
        // Removes the dialogue five seconds after it appears.
        if (tiempo >=5f)
        {
            Destroy(gameObject);
        }
    }
}
