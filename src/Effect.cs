/*
 * One-shot pickup: when a Player-tagged object enters its trigger, it enables the camera's
 * shockwave filter for about one second and removes itself.
 */
using System;
using UnityEngine;

public class Effect : MonoBehaviour
{
	private float timer;

	public GameObject cameraa;

	private bool eff;

	private void Start()
	{
		this.cameraa = GameObject.FindGameObjectWithTag("MainCamera");
		this.timer = 1f;
		this.eff = false;
	}

	private void Update()
	{
		if (this.eff)
		{
			if (this.timer > 0f)
			{
				this.timer -= Time.deltaTime;
				this.cameraa.GetComponent<CameraFilterPack_Distortion_ShockWave>().enabled = true;
			}
			if (this.timer <= 0f)
			{
				this.cameraa.GetComponent<CameraFilterPack_Distortion_ShockWave>().enabled = false;
				this.timer = 1f;
				this.eff = false;
			}
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			this.eff = true;
			// The destroy delay matches the one-second timer.
			UnityEngine.Object.Destroy(base.gameObject, 1f);
		}
	}
}
