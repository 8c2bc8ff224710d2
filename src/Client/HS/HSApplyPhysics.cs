/*
 * Abstract Unity component that holds a serialized Rigidbody and leaves each subclass to define
 * how Apply pushes it.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	[RequireComponent(typeof(Rigidbody))]
	public abstract class HSApplyPhysics : HSMonoBehaviour
	{
		[SerializeField]
		private Rigidbody m_uirigidbody;
		protected Rigidbody UIRigidbody
		{
			get { return this.m_uirigidbody; }
		}
		
		public abstract void Apply(float force);
	}
}
