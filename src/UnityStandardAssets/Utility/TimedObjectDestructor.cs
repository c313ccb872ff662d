/*
 * Destroys its own object m_TimeOut seconds after Awake; when m_DetachChildren is set, it first
 * unparents the children so they survive.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class TimedObjectDestructor : MonoBehaviour
	{
		[SerializeField]
		private float m_TimeOut = 1f;

		[SerializeField]
		private bool m_DetachChildren;

		private void Awake()
		{
			base.Invoke("DestroyNow", this.m_TimeOut);
		}

		private void DestroyNow()
		{
			if (this.m_DetachChildren)
			{
				base.transform.DetachChildren();
			}
			UnityEngine.Object.DestroyObject(base.gameObject);
		}
	}
}
