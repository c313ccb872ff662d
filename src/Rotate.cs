/*
 * Spins the object 5 degrees about y each frame, so its speed depends on frame rate.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		base.gameObject.transform.Rotate(0f, 5f, 0f);
	}
}
