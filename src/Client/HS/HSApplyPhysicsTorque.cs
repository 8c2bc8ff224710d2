/*
 * Applies an impulse torque around Axis, scaled by the given amount, to the Rigidbody.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSApplyPhysicsTorque : HSApplyPhysics
	{
		public Vector3 Axis;
		public override void Apply(float force)
		{
			this.UIRigidbody.AddTorque(this.Axis * force, ForceMode.Impulse);
		}
	}
}
