/*
 * Follow camera that runs in LateUpdate, after the target has moved. It eases its yaw and height
 * toward the target's, sits distance units behind the target, and looks at it; with no target it
 * does nothing.
 */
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

		/// <summary>
		/// rotationDamping and heightDamping default to 0, which makes both Lerp factors 0, so the
		/// camera keeps its yaw and height until they are set.
		/// </summary>
		[SerializeField]
		private float rotationDamping;

		[SerializeField]
		private float heightDamping;

		private void Start()
		{
		}

		private void LateUpdate()
		{
			if (!target)
			{
				return;
			}
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + this.height;
			float currentRotationAngle = base.transform.eulerAngles.y;
			float currentHeight = base.transform.position.y;
			// LerpAngle takes the shorter way round, so going from 350 to 10 degrees passes
			// through 0.
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
			Quaternion rotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
			base.transform.position = target.position;
			base.transform.position -= rotation * Vector3.forward * this.distance;
			base.transform.position = new Vector3(base.transform.position.x, currentHeight, base.transform.position.z);
			base.transform.LookAt(target);
		}
	}
}
