// Stand-in for Unity's audio: no sound is made. A source reports playing from Play until its
// clip's length has passed on Time.time (for ever while looping), as a listener would hear it.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		private float m_Length = 1f;

		public AudioClip() { }

		/// <summary>Seconds; a blank clip lasts one second unless the stand-in sets another length.</summary>
		public float length { get { return m_Length; } set { m_Length = value < 0f ? 0f : value; } }
	}

	public class AudioSource : Behaviour
	{
		[SerializeField] private AudioClip m_Clip;
		[SerializeField] private float m_Volume = 1f;
		[SerializeField] private float m_Pitch = 1f;
		[SerializeField] private bool m_Loop;
		private bool m_Playing;
		private float m_StartTime;

		public AudioSource() { }

		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }

		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Clip == null) return false;
				if (m_Loop) return true;
				float pitch = m_Pitch == 0f ? 1f : System.Math.Abs(m_Pitch);
				if (Time.time - m_StartTime < m_Clip.length / pitch) return true;
				m_Playing = false;
				return false;
			}
		}

		/// <summary>Starts the clip from its beginning.</summary>
		public void Play()
		{
			m_Playing = true;
			m_StartTime = Time.time;
		}

		public void Stop() { m_Playing = false; }
	}
}
