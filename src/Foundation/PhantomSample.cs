// Stand-in for the Phantom sound sample: keeps play, loop, volume and fade state; makes no sound.
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A sound over an AudioClip. No sound is made: the sample keeps its play, loop, volume and
	/// fade state, and IsPlaying reports true from Play until the clip's length has passed on the
	/// game clock (for ever while looping, until Stop). Volumes run from 0 to 100 and times are in
	/// milliseconds.
	/// </summary>
	public class PhantomSample : IAsset
	{
		public static float sfxVolume = 100f;
		public static float musicVolume = 100f;
		public static float ambientVolume = 100f;
		public static float ambientMusicVolume = 100f;

		public bool bUseNewSoundFunctionality;

		private AudioClip m_Clip;
		private string m_sName;
		private bool m_bPlaying;
		private bool m_bLooping;
		private bool m_bLoopOnStart;
		private float m_fStartMS;
		private float m_fVolume = 100f;

		private bool m_bFading;
		private bool m_bStopAfterFade;
		private float m_fFadeStartMS;
		private float m_fFadeDurationMS;
		private float m_fFadeFrom;
		private float m_fFadeTo;

		/// <summary>
		/// A sample with no clip; it never reports playing.
		/// </summary>
		public PhantomSample()
		{
			m_sName = string.Empty;
		}

		public PhantomSample(AudioClip clip, string name)
		{
			m_Clip = clip;
			m_sName = name;
		}

		public void Play()
		{
			Start(false);
		}

		public void Loop()
		{
			Start(true);
		}

		/// <summary>
		/// Loops at the given volume.
		/// </summary>
		public void Loop(int iVolume)
		{
			SetVolume(iVolume);
			Start(true);
		}

		private void Start(bool bLoop)
		{
			m_bFading = false;
			m_bPlaying = m_Clip != null;
			m_bLooping = bLoop;
			m_fStartMS = PhantomUtil.PhantomGetTimeMS();
		}

		public void Stop()
		{
			m_bPlaying = false;
			m_bLooping = false;
			m_bFading = false;
		}

		public bool IsPlaying()
		{
			UpdateFade();
			if (m_bPlaying && !m_bLooping && PhantomUtil.PhantomGetTimeMS() - m_fStartMS >= GetSampleLength())
				m_bPlaying = false;
			return m_bPlaying;
		}

		/// <summary>
		/// Whether the given playing instance of the sample is on; the stand-in keeps one instance.
		/// </summary>
		public bool IsPlaying(int iInstance)
		{
			return IsPlaying();
		}

		/// <summary>
		/// The clip's length in milliseconds, 0 without a clip.
		/// </summary>
		public float GetSampleLength()
		{
			return m_Clip == null ? 0f : m_Clip.length * 1000f;
		}

		/// <summary>
		/// How far into the clip playback is, in milliseconds (0 when not playing).
		/// </summary>
		public float GetCurrentPosMS()
		{
			if (!IsPlaying())
				return 0f;
			float elapsed = PhantomUtil.PhantomGetTimeMS() - m_fStartMS;
			float length = GetSampleLength();
			return m_bLooping && length > 0f ? elapsed % length : elapsed;
		}

		public float GetVolume()
		{
			UpdateFade();
			return m_fVolume;
		}

		public void SetVolume(float fVolume = 100f)
		{
			m_bFading = false;
			m_fVolume = Mathf.Clamp(fVolume, 0f, 100f);
		}

		/// <summary>
		/// Starts playing (keeping the current loop state if already playing) and raises the volume
		/// from 0 to iToVolume over fDurationMS. The step count only shapes the original's ramp.
		/// </summary>
		public void SetFadeIn(float fDurationMS, int iToVolume = 100, int iSteps = 0)
		{
			if (!IsPlaying())
				Start(m_bLoopOnStart);
			BeginFade(0f, iToVolume, fDurationMS, false);
		}

		/// <summary>
		/// Lowers the volume from iFromVolume (-1: the current volume) to 0 over fDurationMS, then
		/// stops.
		/// </summary>
		public void SetFadeOut(float fDurationMS, int iFromVolume = -1, int iSteps = 0)
		{
			FadeOut(fDurationMS, iFromVolume, true);
		}

		internal void FadeOut(float fDurationMS, int iFromVolume, bool bStopWhenDone)
		{
			float from = iFromVolume < 0 ? GetVolume() : iFromVolume;
			BeginFade(from, 0f, fDurationMS, bStopWhenDone);
		}

		private void BeginFade(float from, float to, float fDurationMS, bool bStopWhenDone)
		{
			m_fFadeFrom = Mathf.Clamp(from, 0f, 100f);
			m_fFadeTo = Mathf.Clamp(to, 0f, 100f);
			m_fFadeStartMS = PhantomUtil.PhantomGetTimeMS();
			m_fFadeDurationMS = fDurationMS;
			m_bStopAfterFade = bStopWhenDone;
			m_bFading = true;
			UpdateFade();
		}

		private void UpdateFade()
		{
			if (!m_bFading)
				return;
			float t = m_fFadeDurationMS <= 0f ? 1f : Mathf.Clamp01((PhantomUtil.PhantomGetTimeMS() - m_fFadeStartMS) / m_fFadeDurationMS);
			m_fVolume = m_fFadeFrom + (m_fFadeTo - m_fFadeFrom) * t;
			if (t >= 1f)
			{
				m_bFading = false;
				if (m_bStopAfterFade)
				{
					m_bPlaying = false;
					m_bLooping = false;
					// A faded-out sample plays at full volume when it is next started.
					m_fVolume = 100f;
				}
			}
		}

		/// <summary>
		/// Drops the clip; the sample is silent from then on.
		/// </summary>
		public void Unload()
		{
			Stop();
			m_Clip = null;
		}

		/// <summary>
		/// Releases a clip's sound data before the clip is unloaded. The stand-in holds no data
		/// apart from the clip object, so there is nothing to free.
		/// </summary>
		public static void UnloadSound(AudioClip clip)
		{
		}

		#region IAsset
		public IAsset CloneAsset(AssetPool assetPool_OwnedPool)
		{
			PhantomSample clone = new PhantomSample(m_Clip, m_sName);
			clone.bUseNewSoundFunctionality = bUseNewSoundFunctionality;
			clone.m_bLoopOnStart = m_bLoopOnStart;
			return clone;
		}

		public bool EqualsAsset(IAsset asset_Other)
		{
			PhantomSample other = asset_Other as PhantomSample;
			return other != null && other.m_Clip == m_Clip;
		}

		public void ReleaseAsset()
		{
		}

		public void StartAnimating()
		{
			Start(m_bLoopOnStart);
		}

		public void StopAnimating()
		{
			Stop();
		}

		public float GetAssetDuration()
		{
			return GetSampleLength();
		}

		public void SetLoops(bool bLoops)
		{
			m_bLoopOnStart = bLoops;
		}

		public void UpdateAsset(float x, float y)
		{
			UpdateFade();
		}

		public void DrawAsset(float x, float y, RenderTransform renderTransform_Transform = null)
		{
		}
		#endregion
	}
}
