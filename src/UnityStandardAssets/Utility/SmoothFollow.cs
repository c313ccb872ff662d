using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		[SerializeField]
		private Transform target;

		[SerializeField]
		private float distance = 10f;

		[SerializeField]
		private float height = 5f;

		[SerializeField]
		private float rotationDamping;

		[SerializeField]
		private float heightDamping;

		private void Start()
		{
		}

		/// <summary>
		/// Runs after every Update, so the target has already moved this frame. Yaw and height are
		/// damped, but distance is applied exactly.
		/// </summary>
		private void LateUpdate()
		{
			if (!target)
			{
				return;
			}
			float y = target.eulerAngles.y;
			float num = target.position.y + this.height;
			float y2 = base.transform.eulerAngles.y;
			float num2 = base.transform.position.y;
			// The fraction per frame is damping × deltaTime. For example, 3 at 60 fps closes 5% of
			// the gap, and 0 never follows.
			y2 = Mathf.LerpAngle(y2, y, this.rotationDamping * Time.deltaTime);
			num2 = Mathf.Lerp(num2, num, this.heightDamping * Time.deltaTime);
			Quaternion rotation = Quaternion.Euler(0f, y2, 0f);
			base.transform.position = target.position;
			base.transform.position -= rotation * Vector3.forward * this.distance;
			base.transform.position = new Vector3(base.transform.position.x, num2, base.transform.position.z);
			base.transform.LookAt(target);
		}
	}
}
