// Stand-in for Unity's ParticleSystem: no particles are simulated or drawn; the system keeps its
// play state and settings. Like Unity's, Play/Stop/Pause/Clear also act on child systems.
using System;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		[SerializeField] private float m_StartSize = 1f;
		[SerializeField] private Color m_StartColor = new Color(1f, 1f, 1f, 1f);
		private bool m_Playing;
		private bool m_Paused;

		public ParticleSystem() { }

		public float startSize { get { return m_StartSize; } set { m_StartSize = value; } }
		public Color startColor { get { return m_StartColor; } set { m_StartColor = value; } }
		public bool isPlaying { get { return m_Playing && !m_Paused; } }

		public void Play() { ForSelfAndChildren(p => { p.m_Playing = true; p.m_Paused = false; }); }
		public void Stop() { ForSelfAndChildren(p => { p.m_Playing = false; p.m_Paused = false; }); }
		public void Pause() { ForSelfAndChildren(p => { if (p.m_Playing) p.m_Paused = true; }); }
		/// <summary>Removes the live particles; the play state is kept.</summary>
		public void Clear() { }

		private void ForSelfAndChildren(Action<ParticleSystem> act)
		{
			act(this);
			if (gameObject != null) ForChildren(transform, act);
		}

		private static void ForChildren(Transform parent, Action<ParticleSystem> act)
		{
			foreach (Transform child in parent)
			{
				ParticleSystem p = child.GetComponent<ParticleSystem>();
				if (p != null) act(p);
				ForChildren(child, act);
			}
		}
	}
}
