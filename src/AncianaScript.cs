/*
 * Exposes one public Caminar flag, false by default; Start and Update are empty.
 */
using UnityEngine;

public class AncianaScript : MonoBehaviour
{

    public bool Caminar = false;

    void Start()
    {

    }
    void Update()
    {

    }
}
