using UnityEngine;

public class dilogos : MonoBehaviour {
    /// <summary>
    /// Seconds since this object started existing.
    /// </summary>
    float O;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        O += Time.deltaTime;
        // Removes the dialogue five seconds after it appears.
        if (O >=5f)
        {
            Destroy(gameObject);
        }
    }
}
