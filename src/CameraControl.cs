/*
 * Chase camera that, each physics step, eases its yaw and height toward the target's and then
 * places itself distance units behind the target along that yaw, looking at it.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
	public Transform target;

	public float distance = 10f;

	public float height = 5f;

	public float heightDamping = 2f;

	public float rotationDamping = 3f;

	private float cameray;

	private bool once;

	private void FixedUpdate()
	{
		if (!this.target)
		{
			// Falls back to the Player-tagged object whenever no target is set, checked every
			// step.
			this.target = GameObject.FindGameObjectWithTag("Player").transform;
		}
		float wantedRotationAngle = this.target.eulerAngles.y;
		float wantedHeight = this.target.position.y + this.height;
		float currentRotationAngle = base.transform.eulerAngles.y;
		float currentHeight = base.transform.position.y;
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
		base.transform.position = this.target.position;
		base.transform.position -= rotation * Vector3.forward * this.distance;
		// Only y takes the damped height, so horizontal placement follows the target without lag.
		base.transform.position = new Vector3(base.transform.position.x, currentHeight, base.transform.position.z);
		base.transform.LookAt(this.target);
	}
}
