/*
 * Marks the run failed when an object tagged Player collides with this one.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{

	void Start ()
    {
	
	}

	void Update ()
    {
	
	}

    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "Player")
        {
            General.failed = true;
        }
    }
}
