/*
 * Relays Unity's mouse, trigger and collision callbacks, in both 3D and 2D forms, to UnityEvents
 * assigned in the Inspector, so scene objects can react to contact without scripts of their own.
 * Each Unity message handler invokes one matching event with no arguments, so listeners learn that
 * a contact happened but not with what. The public properties expose the same serialized events,
 * letting code add listeners at runtime.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSCollisionController : SGMonoBehaviour
	{
		/// <summary>
		/// Read-only access to the serialized events; callers add or remove listeners on the
		/// returned object rather than replacing it.
		/// </summary>
		public UnityEngine.Events.UnityEvent MouseDown { get { return this.m_onMouseDown; } }
		public UnityEngine.Events.UnityEvent TriggerEnter { get { return this.m_onTriggerEnter; } }
		public UnityEngine.Events.UnityEvent TriggerStay { get { return this.m_onTriggerStay; } }
		public UnityEngine.Events.UnityEvent TriggerExit { get { return this.m_onTriggerExit; } }
		public UnityEngine.Events.UnityEvent TriggerEnter2D { get { return this.m_onTriggerEnter2D; } }
		public UnityEngine.Events.UnityEvent TriggerStay2D { get { return this.m_onTriggerStay2D; } }
		public UnityEngine.Events.UnityEvent TriggerExit2D { get { return this.m_onTriggerExit2D; } }
		public UnityEngine.Events.UnityEvent CollisionEnter { get { return this.m_onCollisionEnter; } }
		public UnityEngine.Events.UnityEvent CollisionStay { get { return this.m_onCollisionStay; } }
		public UnityEngine.Events.UnityEvent CollisionExit { get { return this.m_onCollisionExit; } }
		public UnityEngine.Events.UnityEvent CollisionEnter2D { get { return this.m_onCollisionEnter2D; } }
		public UnityEngine.Events.UnityEvent CollisionStay2D { get { return this.m_onCollisionStay2D; } }
		public UnityEngine.Events.UnityEvent CollisionExit2D { get { return this.m_onCollisionExit2D; } }

		/// <summary>
		/// Filled in the Inspector; each field backs the property with the same event name above.
		/// </summary>
		[SerializeField] private UnityEngine.Events.UnityEvent m_onMouseDown;
		[SerializeField] private UnityEngine.Events.UnityEvent m_onTriggerEnter;
		[SerializeField] private UnityEngine.Events.UnityEvent m_onTriggerStay;
		[SerializeField] private UnityEngine.Events.UnityEvent m_onTriggerExit;
		[SerializeField] private UnityEngine.Events.UnityEvent m_onTriggerEnter2D;
		[SerializeField] private UnityEngine.Events.UnityEvent m_onTriggerStay2D;
		[SerializeField] private UnityEngine.Events.UnityEvent m_onTriggerExit2D;
		[SerializeField] private UnityEngine.Events.UnityEvent m_onCollisionEnter;
		[SerializeField] private UnityEngine.Events.UnityEvent m_onCollisionStay;
		[SerializeField] private UnityEngine.Events.UnityEvent m_onCollisionExit;
		[SerializeField] private UnityEngine.Events.UnityEvent m_onCollisionEnter2D;
		[SerializeField] private UnityEngine.Events.UnityEvent m_onCollisionStay2D;
		[SerializeField] private UnityEngine.Events.UnityEvent m_onCollisionExit2D;

		/// <summary>
		/// Unity sends OnMouseDown when the pointer is pressed over this object's collider. The
		/// handlers are virtual, and an override that skips base stops the matching event from
		/// firing.
		/// </summary>
		protected virtual void OnMouseDown()
		{
			this.MouseDown.Invoke();
		}
		
		/// <summary>
		/// The Collider argument is dropped, so listeners cannot see which object entered.
		/// </summary>
		protected virtual void OnTriggerEnter(Collider collider)
		{
			this.TriggerEnter.Invoke();
		}
		
		protected virtual void OnTriggerStay(Collider collider)
		{
			this.TriggerStay.Invoke();
		}
		
		protected virtual void OnTriggerExit(Collider collider)
		{
			this.TriggerExit.Invoke();
		}
		
		/// <summary>
		/// Unity calls the 2D handlers only for 2D physics contacts and the 3D ones only for 3D
		/// contacts, so one object drives one set of events, not both.
		/// </summary>
		protected virtual void OnTriggerEnter2D(Collider2D collider)
		{
			this.TriggerEnter2D.Invoke();
		}
		
		protected virtual void OnTriggerStay2D(Collider2D collider)
		{
			this.TriggerStay2D.Invoke();
		}
		
		protected virtual void OnTriggerExit2D(Collider2D collider)
		{
			this.TriggerExit2D.Invoke();
		}
		
		/// <summary>
		/// The Collision data, such as contact points and impulse, is not forwarded to listeners.
		/// </summary>
		protected virtual void OnCollisionEnter(Collision collision)
		{
			this.CollisionEnter.Invoke();
		}
		
		protected virtual void OnCollisionStay(Collision collision)
		{
			this.CollisionStay.Invoke();
		}
		
		protected virtual void OnCollisionExit(Collision collision)
		{
			this.CollisionExit.Invoke();
		}
		
		protected virtual void OnCollisionEnter2D(Collision2D collision)
		{
			this.CollisionEnter2D.Invoke();
		}
		
		protected virtual void OnCollisionStay2D(Collision2D collision)
		{
			this.CollisionStay2D.Invoke();
		}
		
		protected virtual void OnCollisionExit2D(Collision2D collision)
		{
			this.CollisionExit2D.Invoke();
		}
	}
}
