// Stand-in for Unity's physics: there is no physics world. Colliders keep their settings, bodies
// accumulate the velocities that forces give them, and a 2D raycast hits nothing.
namespace UnityEngine
{
	public class Collider : Component
	{
		[SerializeField] private bool m_Enabled = true;

		public Collider() { }

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	public class BoxCollider : Collider
	{
		public BoxCollider() { }
	}

	public class Collider2D : Behaviour
	{
		public Collider2D() { }
	}

	public class BoxCollider2D : Collider2D
	{
		public BoxCollider2D() { }
	}

	public class Rigidbody : Component
	{
		/// <summary>Unity's default fixed timestep, over which a continuous force acts per call.</summary>
		private const float FixedDeltaTime = 0.02f;

		[SerializeField] private float m_Mass = 1f;
		[SerializeField] private bool m_IsKinematic;

		public Rigidbody() { }

		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }

		public void AddForce(Vector3 force, ForceMode mode) { if (!m_IsKinematic) velocity = velocity + Change(force, mode); }
		/// <summary>The body's inertia is taken as its mass.</summary>
		public void AddTorque(Vector3 torque, ForceMode mode) { if (!m_IsKinematic) angularVelocity = angularVelocity + Change(torque, mode); }

		private Vector3 Change(Vector3 v, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: return v * (FixedDeltaTime / m_Mass);
				case ForceMode.Acceleration: return v * FixedDeltaTime;
				case ForceMode.Impulse: return v * (1f / m_Mass);
				default: return v;
			}
		}
	}

	/// <summary>A contact reported to OnCollision* messages.</summary>
	public class Collision
	{
	}

	public class Collision2D
	{
	}

	public struct RaycastHit2D
	{
		/// <summary>The collider hit, null when nothing was hit.</summary>
		public Collider2D collider { get; internal set; }
	}

	public static class Physics2D
	{
		/// <summary>There is no 2D world to hit: the result has a null collider.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return new RaycastHit2D(); }
	}
}
