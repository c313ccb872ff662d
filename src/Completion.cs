/*
 * Sets the shared General.complete flag when a Player-tagged object enters this trigger.
 */
using UnityEngine;

public class Completion : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			General.complete = true;
		}
	}
}
