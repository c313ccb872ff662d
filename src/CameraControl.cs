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

	/// <summary>
	/// In FixedUpdate, deltaTime is the fixed step. For example, damping 2 with a 0.02 s step
	/// closes 4% of the height gap per step.
	/// </summary>
	private void FixedUpdate()
	{
		if (!this.target)
		{
			// Searched only while no target is set. It throws if nothing is tagged "Player".
			this.target = GameObject.FindGameObjectWithTag("Player").transform;
		}
		float y = this.target.eulerAngles.y;
		float num = this.target.position.y + this.height;
		float y2 = base.transform.eulerAngles.y;
		float num2 = base.transform.position.y;
		y2 = Mathf.LerpAngle(y2, y, this.rotationDamping * Time.deltaTime);
		num2 = Mathf.Lerp(num2, num, this.heightDamping * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(0f, y2, 0f);
		base.transform.position = this.target.position;
		base.transform.position -= rotation * Vector3.forward * this.distance;
		base.transform.position = new Vector3(base.transform.position.x, num2, base.transform.position.z);
		base.transform.LookAt(this.target);
	}
}
