// Stand-in for the Phantom particle systems: keeps emitter timing and run state; simulates and draws no particles.
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// One emitter of a particle system; times in milliseconds.
	/// </summary>
	public class NewPhantomParticleEmitter
	{
		/// <summary>When the emitter starts, after the system starts.</summary>
		public float emitterStartTimeOffset;
		/// <summary>How long it emits (0: a single burst).</summary>
		public float emissionDuration;
		/// <summary>The longest a particle lives.</summary>
		public float particleLifetimeMax;

		public NewPhantomParticleEmitter Clone()
		{
			return (NewPhantomParticleEmitter)MemberwiseClone();
		}
	}

	/// <summary>
	/// A particle effect made of emitters. No particles are simulated: the system knows when it
	/// emits and when its last particle dies. Its description is JSON:
	/// <code>{ "loops": false, "emitters": [ { "emitterStartTimeOffset": 0, "emissionDuration": 500, "particleLifetimeMax": 800 } ] }</code>
	/// </summary>
	public class NewPhantomParticleSystem : IAsset
	{
		public PhantomArrayList<NewPhantomParticleEmitter> emitters = new PhantomArrayList<NewPhantomParticleEmitter>();

		private bool m_bLoops;
		private bool m_bRunning;
		private bool m_bEmitting;
		private float m_fStartMS;
		private float m_fStopMS;
		private bool m_bFullOffset;
		private bool m_bNewStyleClipping;
		private AssetPool m_OwningPool;

		public NewPhantomParticleSystem()
		{
		}

		/// <summary>
		/// Reads the JSON description (see the class summary).
		/// </summary>
		public void LoadFromText(string jsonText)
		{
			JObject root = JObject.Parse(jsonText);
			m_bLoops = root["loops"] != null && (bool)root["loops"];
			emitters.Clear();
			JArray list = root["emitters"] as JArray;
			if (list == null)
				return;
			foreach (JObject item in list)
			{
				NewPhantomParticleEmitter emitter = new NewPhantomParticleEmitter();
				emitter.emitterStartTimeOffset = item["emitterStartTimeOffset"] != null ? (float)item["emitterStartTimeOffset"] : 0f;
				emitter.emissionDuration = item["emissionDuration"] != null ? (float)item["emissionDuration"] : 0f;
				emitter.particleLifetimeMax = item["particleLifetimeMax"] != null ? (float)item["particleLifetimeMax"] : 0f;
				emitters.Add(emitter);
			}
		}

		/// <summary>
		/// A copy with its own emitters, stopped.
		/// </summary>
		public NewPhantomParticleSystem Clone()
		{
			NewPhantomParticleSystem clone = new NewPhantomParticleSystem();
			foreach (NewPhantomParticleEmitter emitter in emitters)
				clone.emitters.Add(emitter.Clone());
			clone.m_bLoops = m_bLoops;
			clone.m_bFullOffset = m_bFullOffset;
			clone.m_bNewStyleClipping = m_bNewStyleClipping;
			return clone;
		}

		/// <summary>
		/// Particle positions are offset by the whole emitter area rather than half of it.
		/// </summary>
		public void ActivateFullOffset()
		{
			m_bFullOffset = true;
		}

		/// <summary>
		/// Particles are clipped to the current clip rectangle.
		/// </summary>
		public void ActivateNewStyleClipping()
		{
			m_bNewStyleClipping = true;
		}

		public void SetLoopFlag(bool bLoops)
		{
			m_bLoops = bLoops;
		}

		/// <summary>
		/// Starts emitting from the beginning.
		/// </summary>
		public void Start()
		{
			m_bRunning = true;
			m_bEmitting = true;
			m_fStartMS = PhantomUtil.PhantomGetTimeMS();
		}

		/// <summary>
		/// Stops emitting; particles already out live on until their lifetime ends.
		/// </summary>
		public void Stop()
		{
			if (m_bEmitting)
			{
				m_bEmitting = false;
				m_fStopMS = PhantomUtil.PhantomGetTimeMS();
			}
		}

		/// <summary>
		/// Removes every live particle and stops emitting.
		/// </summary>
		public void KillAll()
		{
			m_bEmitting = false;
			m_bRunning = false;
		}

		/// <summary>
		/// The run from start until the last particle dies, in milliseconds.
		/// </summary>
		private float GetRunLength()
		{
			float length = 0f;
			foreach (NewPhantomParticleEmitter emitter in emitters)
			{
				float end = emitter.emitterStartTimeOffset + emitter.emissionDuration + emitter.particleLifetimeMax;
				if (end > length)
					length = end;
			}
			return length;
		}

		private void UpdateState()
		{
			if (!m_bRunning)
				return;
			float now = PhantomUtil.PhantomGetTimeMS();
			if (m_bEmitting && !m_bLoops && now - m_fStartMS >= GetRunLength())
			{
				m_bEmitting = false;
				m_bRunning = false;
			}
			else if (!m_bEmitting)
			{
				float longestLife = 0f;
				foreach (NewPhantomParticleEmitter emitter in emitters)
				{
					if (emitter.particleLifetimeMax > longestLife)
						longestLife = emitter.particleLifetimeMax;
				}
				if (now - m_fStopMS >= longestLife)
					m_bRunning = false;
			}
		}

		#region IAsset
		public IAsset CloneAsset(AssetPool assetPool_OwnedPool)
		{
			NewPhantomParticleSystem clone = Clone();
			clone.m_OwningPool = assetPool_OwnedPool;
			return clone;
		}

		public bool EqualsAsset(IAsset asset_Other)
		{
			return this == asset_Other;
		}

		public void ReleaseAsset()
		{
			if (m_OwningPool != null)
				m_OwningPool.ReleaseAsset(this);
		}

		public void StartAnimating()
		{
			Start();
		}

		public void StopAnimating()
		{
			Stop();
		}

		public float GetAssetDuration()
		{
			return GetRunLength();
		}

		public void SetLoops(bool bLoops)
		{
			SetLoopFlag(bLoops);
		}

		public void UpdateAsset(float x, float y)
		{
			UpdateState();
		}

		public void DrawAsset(float x, float y, RenderTransform renderTransform_Transform = null)
		{
		}
		#endregion
	}

	/// <summary>
	/// The older particle format. The asset maps here only load NewPhantomParticleSystem, so this
	/// type exists for AssetMap.GetParticleSystem's lookups.
	/// </summary>
	public class PhantomParticleSystem
	{
	}
}
