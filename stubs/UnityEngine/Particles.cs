// Stand-in for Unity's ParticleSystem: no particles are simulated or drawn; the system keeps its
// settings.

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		[SerializeField] private float m_StartSize = 1f;

		public ParticleSystem() { }

		public float startSize { get { return m_StartSize; } set { m_StartSize = value; } }

		/// <summary>Nothing is emitted, so starting, stopping and clearing change nothing.</summary>
		public void Play() { }
		public void Stop() { }
		public void Clear() { }
	}
}
