// Sine sway modifiers of the Phantom renderer (real arithmetic on sprite state).
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Sways a value between a minimum and a maximum along a sine wave with a period in
	/// milliseconds, starting at the middle of the range when Reset is called.
	/// </summary>
	public abstract class PhantomSineModifier
	{
		private readonly float m_fPeriodMS;
		private readonly float m_fMax;
		private readonly float m_fMin;
		private float m_fStartMS;

		protected PhantomSineModifier(float fPeriodMS, float fMax, float fMin)
		{
			m_fPeriodMS = fPeriodMS;
			m_fMax = fMax;
			m_fMin = fMin;
			Reset();
		}

		public void Reset()
		{
			m_fStartMS = PhantomUtil.PhantomGetTimeMS();
		}

		protected float GetValue()
		{
			float phase = m_fPeriodMS > 0f ? (PhantomUtil.PhantomGetTimeMS() - m_fStartMS) / m_fPeriodMS : 0f;
			return (m_fMax + m_fMin) * 0.5f + (m_fMax - m_fMin) * 0.5f * Mathf.Sin(phase * 2f * Mathf.PI);
		}

		/// <summary>
		/// Sets the modified value on the sprite.
		/// </summary>
		public abstract void Update(PhantomSprite sprite);
	}

	/// <summary>
	/// Sways a sprite's rotation (degrees).
	/// </summary>
	public class PhantomSineRotateModifier : PhantomSineModifier
	{
		public PhantomSineRotateModifier(float fPeriodMS, float fMax, float fMin) : base(fPeriodMS, fMax, fMin)
		{
		}

		public override void Update(PhantomSprite sprite)
		{
			sprite.SetRotation(GetValue());
		}
	}

	/// <summary>
	/// Sways a sprite's x position.
	/// </summary>
	public class PhantomSineXPositionModifier : PhantomSineModifier
	{
		public PhantomSineXPositionModifier(float fPeriodMS, float fMax, float fMin) : base(fPeriodMS, fMax, fMin)
		{
		}

		public override void Update(PhantomSprite sprite)
		{
			sprite.SetMidPosition(GetValue(), sprite.GetMidPosition().y);
		}
	}

	/// <summary>
	/// Sways a sprite's y position.
	/// </summary>
	public class PhantomSineYPositionModifier : PhantomSineModifier
	{
		public PhantomSineYPositionModifier(float fPeriodMS, float fMax, float fMin) : base(fPeriodMS, fMax, fMin)
		{
		}

		public override void Update(PhantomSprite sprite)
		{
			sprite.SetMidPosition(sprite.GetMidPosition().x, GetValue());
		}
	}
}
