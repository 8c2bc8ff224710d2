/*
 * Applies an impulse force along Axis, scaled by the given amount, to the Rigidbody.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSApplyPhysicsForce : HSApplyPhysics
	{
		public Vector3 Axis;
		
		public override void Apply(float force)
		{
			this.UIRigidbody.AddForce(this.Axis * force, ForceMode.Impulse);
		}
	}
}
