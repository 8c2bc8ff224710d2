// Stand-in for the Phantom renderer's sprite: keeps position, fade, scale and queued actions; draws nothing.
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A drawable on the slot screen (a texture, an animating tile map or AE composition, a
	/// particle system or a line of text) with a position, fade, scale, rotation, colour and
	/// visibility, plus a queue of timed actions. Nothing is rendered: Draw only hands the state to
	/// the content. Queue* calls take absolute start times on the PhantomUtil clock (milliseconds);
	/// Update runs every action whose start has come, changing the state over the action's
	/// duration, and drops it when done. ActionsComplete is true once the queue is empty.
	/// </summary>
	public class PhantomSprite
	{
		private class QueuedAction
		{
			public PhantomSpriteQueuedActionTypes type;
			public float fStartTime;
			public float fDuration;
			public bool bStarted;
			public bool bFromCurrent;
			public float fFrom;
			public float fTo;
			public float fSkew;
			public PhantomPoint pFrom;
			public PhantomPoint pTo;
			public PhantomColor cFrom;
			public PhantomColor cTo;
			public PhantomSample sample;
			public bool bFlag;
			public int iValue;
			public int iEndValue;
			public string sText;
			public PhantomTexture texture;
			public AnimatingTileMap tileMap;
		}

		private readonly List<QueuedAction> m_Actions = new List<QueuedAction>();

		private PhantomTexture m_Texture;
		private AnimatingTileMap m_TileMap;
		private NewPhantomParticleSystem m_Particles;
		private PhantomFont m_Font;
		private string m_sText = string.Empty;
		private float m_fDrawWithinWidth;

		private PhantomPoint m_MidPosition = new PhantomPoint(0.5f, 0.5f);
		private float m_fFadeLevel = 1f;
		private float m_fXScale = 1f;
		private float m_fYScale = 1f;
		private float m_fRotation;
		private bool m_bVisible = true;
		private PhantomColor m_Color = new PhantomColor(1f, 1f, 1f, 1f);
		private float m_fDesiredWidth;
		private float m_fDesiredHeight;
		private RenderTransform m_RenderTransform;
		private bool m_bPlaybackFlipped;

		public PhantomSprite()
		{
		}

		public PhantomSprite(PhantomTexture texture)
		{
			CreateFromPhantomTexture(texture);
		}

		public PhantomSprite(AnimatingTileMap tileMap)
		{
			CreateFromAnimatingTileMap(tileMap);
		}

		public PhantomSprite(string text, PhantomFont font)
		{
			CreateFromText(text, font);
		}

		#region content
		private void ClearContent()
		{
			m_Texture = null;
			m_TileMap = null;
			m_Particles = null;
			m_Font = null;
		}

		public void CreateFromPhantomTexture(PhantomTexture texture)
		{
			ClearContent();
			m_Texture = texture;
		}

		public void CreateFromAnimatingTileMap(AnimatingTileMap tileMap)
		{
			ClearContent();
			m_TileMap = tileMap;
		}

		public void CreateFromParticleSystem(NewPhantomParticleSystem particleSystem)
		{
			ClearContent();
			m_Particles = particleSystem;
		}

		public void CreateFromText(string text, PhantomFont font)
		{
			ClearContent();
			m_Font = font;
			m_sText = text ?? string.Empty;
		}

		public AnimatingTileMap GetAnimatingTileMap()
		{
			return m_TileMap;
		}

		/// <summary>
		/// The composition this sprite shows, or null when it shows something else.
		/// </summary>
		public AnimatingAEComposition GetAEComp()
		{
			return m_TileMap as AnimatingAEComposition;
		}

		public void SetText(string text)
		{
			m_sText = text ?? string.Empty;
		}

		public string GetText()
		{
			return m_sText;
		}

		/// <summary>
		/// Text wider than this (a screen fraction) is shrunk to fit; 0 means no limit.
		/// </summary>
		public void SetDrawWithinWidth(float fWidth)
		{
			m_fDrawWithinWidth = fWidth;
		}

		/// <summary>
		/// Shows one frame of the tile map without animating it.
		/// </summary>
		public void SetCurrentTile(int iTile)
		{
			if (m_TileMap != null)
			{
				m_TileMap.SetStaticFrame(iTile);
				m_TileMap.SetCurrentFrame(iTile);
			}
		}

		/// <summary>
		/// Drops every reference the sprite holds so the assets can be freed.
		/// </summary>
		public void nullPointers()
		{
			ClearContent();
			m_Actions.Clear();
			m_RenderTransform = null;
		}
		#endregion

		#region state
		public void SetMidPosition(PhantomPoint point)
		{
			m_MidPosition = new PhantomPoint(point.x, point.y);
		}

		public void SetMidPosition(float x, float y)
		{
			m_MidPosition = new PhantomPoint(x, y);
		}

		public void SetMidPositionXY(float x, float y)
		{
			SetMidPosition(x, y);
		}

		/// <summary>
		/// A copy of the centre point.
		/// </summary>
		public PhantomPoint GetMidPosition()
		{
			return m_MidPosition.Clone();
		}

		/// <summary>
		/// 0 is invisible and 1 fully shown; values are clamped to that range.
		/// </summary>
		public void SetFadeLevel(float fFade)
		{
			m_fFadeLevel = Mathf.Clamp01(fFade);
		}

		public float GetFadeLevel()
		{
			return m_fFadeLevel;
		}

		public void SetScale(float fScale)
		{
			m_fXScale = fScale;
			m_fYScale = fScale;
		}

		/// <summary>
		/// The x scale, which equals the y scale unless they were set apart.
		/// </summary>
		public float GetScale()
		{
			return m_fXScale;
		}

		public void SetXScale(float fScale)
		{
			m_fXScale = fScale;
		}

		public void SetYScale(float fScale)
		{
			m_fYScale = fScale;
		}

		public float GetXScale()
		{
			return m_fXScale;
		}

		public float GetYScale()
		{
			return m_fYScale;
		}

		/// <summary>
		/// Degrees.
		/// </summary>
		public void SetRotation(float fDegrees)
		{
			m_fRotation = fDegrees;
		}

		public float GetRotation()
		{
			return m_fRotation;
		}

		public void SetColor(PhantomColor color)
		{
			m_Color = color.Clone();
		}

		public void SetVisible(bool bVisible)
		{
			m_bVisible = bVisible;
		}

		public bool GetVisible()
		{
			return m_bVisible;
		}

		/// <summary>
		/// The drawn size in screen fractions, replacing the content's own size.
		/// </summary>
		public void SetDesiredDimensions(float fWidth, float fHeight)
		{
			m_fDesiredWidth = fWidth;
			m_fDesiredHeight = fHeight;
		}

		/// <summary>
		/// A transform from the owner (for example a reel symbol) combined with the sprite's own
		/// state when drawing; null removes it.
		/// </summary>
		public void SetRenderTransform(RenderTransform transform)
		{
			m_RenderTransform = transform;
		}

		public bool IsAnimationPlaybackFlipped()
		{
			return m_bPlaybackFlipped;
		}
		#endregion

		#region animation
		public void StartAnimation()
		{
			if (m_TileMap != null)
				m_TileMap.StartAnimating();
			if (m_Particles != null)
				m_Particles.Start();
		}

		public void StopAnimation()
		{
			if (m_TileMap != null)
				m_TileMap.StopAnimating();
			if (m_Particles != null)
				m_Particles.Stop();
		}

		public void KillParticles()
		{
			if (m_Particles != null)
				m_Particles.KillAll();
		}

		private void FlipAnimationPlayback()
		{
			m_bPlaybackFlipped = !m_bPlaybackFlipped;
			if (m_TileMap != null)
				m_TileMap.FlipPlayback();
		}
		#endregion

		#region queued actions
		private QueuedAction Queue(PhantomSpriteQueuedActionTypes type, float fStartTime, float fDuration)
		{
			QueuedAction action = new QueuedAction();
			action.type = type;
			action.fStartTime = fStartTime;
			action.fDuration = fDuration < 0f ? 0f : fDuration;
			m_Actions.Add(action);
			return action;
		}

		public void ClearActionsQueue()
		{
			m_Actions.Clear();
		}

		public bool ActionsComplete()
		{
			return m_Actions.Count == 0;
		}

		/// <summary>
		/// Fades from fFrom to fTo over fDuration.
		/// </summary>
		public void QueueFade(float fStartTime, float fFrom, float fTo, float fDuration)
		{
			QueuedAction action = Queue(PhantomSpriteQueuedActionTypes.FADE, fStartTime, fDuration);
			action.fFrom = fFrom;
			action.fTo = fTo;
		}

		/// <summary>
		/// Fades to fTo from the opposite end: a fade to 1 starts at 0 and a fade to 0 starts at 1.
		/// </summary>
		public void QueueFade(float fStartTime, float fTo, float fDuration)
		{
			QueueFade(fStartTime, 1f - Mathf.Clamp01(fTo), fTo, fDuration);
		}

		/// <summary>
		/// Fades to fTo from whatever fade level the sprite has when the action starts.
		/// </summary>
		public void QueueFadeFromCurrent(float fStartTime, float fTo, float fDuration)
		{
			QueuedAction action = Queue(PhantomSpriteQueuedActionTypes.FADE, fStartTime, fDuration);
			action.bFromCurrent = true;
			action.fTo = fTo;
		}

		public void QueueMove(float fStartTime, PhantomPoint from, PhantomPoint to, float fDuration)
		{
			QueuedAction action = Queue(PhantomSpriteQueuedActionTypes.MOVE, fStartTime, fDuration);
			action.pFrom = from.Clone();
			action.pTo = to.Clone();
		}

		/// <summary>
		/// Moves to the point from wherever the sprite is when the action starts.
		/// </summary>
		public void QueueMove(float fStartTime, PhantomPoint to, float fDuration)
		{
			QueueMoveFromCurrentPosition(fStartTime, to, fDuration);
		}

		/// <summary>
		/// Moves to the point from wherever the sprite is when the action starts.
		/// </summary>
		public void QueueMoveFromCurrentPosition(float fStartTime, PhantomPoint to, float fDuration)
		{
			QueuedAction action = Queue(PhantomSpriteQueuedActionTypes.MOVE, fStartTime, fDuration);
			action.bFromCurrent = true;
			action.pTo = to.Clone();
		}

		/// <summary>
		/// Moves from one point to the other along an arc: the y position is pushed by fHeight
		/// at the middle of the move (negative is upwards), falling off as a parabola to the ends.
		/// </summary>
		public void QueueSkewedParabola(float fStartTime, PhantomPoint from, PhantomPoint to, float fHeight, float fDuration)
		{
			QueuedAction action = Queue(PhantomSpriteQueuedActionTypes.SKEWED_PARABOLA, fStartTime, fDuration);
			action.pFrom = from.Clone();
			action.pTo = to.Clone();
			action.fSkew = fHeight;
		}

		/// <summary>
		/// As QueueSkewedParabola, with the arc pushing the x position instead.
		/// </summary>
		public void QueueSkewedParabolaHorizontal(float fStartTime, PhantomPoint from, PhantomPoint to, float fWidth, float fDuration)
		{
			QueuedAction action = Queue(PhantomSpriteQueuedActionTypes.SKEWED_PARABOLA_HORIZONTAL, fStartTime, fDuration);
			action.pFrom = from.Clone();
			action.pTo = to.Clone();
			action.fSkew = fWidth;
		}

		/// <summary>
		/// Scales both axes from fFrom to fTo.
		/// </summary>
		public void QueueScale(float fStartTime, float fFrom, float fTo, float fDuration)
		{
			QueuedAction action = Queue(PhantomSpriteQueuedActionTypes.SCALE, fStartTime, fDuration);
			action.fFrom = fFrom;
			action.fTo = fTo;
		}

		public void QueueXScale(float fStartTime, float fFrom, float fTo, float fDuration)
		{
			QueuedAction action = Queue(PhantomSpriteQueuedActionTypes.SCALE_X, fStartTime, fDuration);
			action.fFrom = fFrom;
			action.fTo = fTo;
		}

		/// <summary>
		/// Turns from fFromDegrees to fToDegrees over fDuration (note the duration comes second).
		/// </summary>
		public void QueueRotation(float fStartTime, float fDuration, float fFromDegrees, float fToDegrees)
		{
			QueuedAction action = Queue(PhantomSpriteQueuedActionTypes.ROTATE, fStartTime, fDuration);
			action.fFrom = fFromDegrees;
			action.fTo = fToDegrees;
		}

		public void QueueColorShift(float fStartTime, PhantomColor from, PhantomColor to, float fDuration)
		{
			QueuedAction action = Queue(PhantomSpriteQueuedActionTypes.COLOR_SHIFT, fStartTime, fDuration);
			action.cFrom = from.Clone();
			action.cTo = to.Clone();
		}

		public void QueueVisible(float fStartTime, bool bVisible)
		{
			Queue(PhantomSpriteQueuedActionTypes.SET_VISIBLE, fStartTime, 0f).bFlag = bVisible;
		}

		/// <summary>
		/// Does nothing but keep the queue busy from its start until fDuration later, so it works
		/// as a timer with ActionsComplete.
		/// </summary>
		public void QueueDummyAction(float fStartTime, float fDuration)
		{
			Queue(PhantomSpriteQueuedActionTypes.DUMMY_ACTION, fStartTime, fDuration);
		}

		public void QueueStartAnimation(float fStartTime)
		{
			Queue(PhantomSpriteQueuedActionTypes.START_ANIMATION, fStartTime, 0f);
		}

		public void QueueStopAnimation(float fStartTime)
		{
			Queue(PhantomSpriteQueuedActionTypes.STOP_ANIMATION, fStartTime, 0f);
		}

		public void QueueFlipAnimationPlayback(float fStartTime)
		{
			Queue(PhantomSpriteQueuedActionTypes.FLIP_ANIMATION_PLAYBACK, fStartTime, 0f);
		}

		/// <summary>
		/// Plays the tile map's frames iStartFrame to iEndFrame once at fFps; the action lasts as
		/// long as they take.
		/// </summary>
		public void QueueTileMapAnimation(float fStartTime, int iStartFrame, int iEndFrame, float fFps)
		{
			float fDuration = fFps > 0f ? (iEndFrame - iStartFrame + 1) * 1000f / fFps : 0f;
			QueuedAction action = Queue(PhantomSpriteQueuedActionTypes.TILE_MAP_ANIMATION, fStartTime, fDuration);
			action.iValue = iStartFrame;
			action.iEndValue = iEndFrame;
			action.fTo = fFps;
		}

		public void QueueKillParticles(float fStartTime)
		{
			Queue(PhantomSpriteQueuedActionTypes.KILL_PARTICLES, fStartTime, 0f);
		}

		/// <summary>
		/// Plays the sample at the start time, looping it when bLoop is set.
		/// </summary>
		public void QueuePlaySound(float fStartTime, PhantomSample sample, bool bLoop = false)
		{
			QueuedAction action = Queue(PhantomSpriteQueuedActionTypes.PLAY_SOUND, fStartTime, 0f);
			action.sample = sample;
			action.bFlag = bLoop;
		}

		public void QueueStopSound(float fStartTime, PhantomSample sample)
		{
			Queue(PhantomSpriteQueuedActionTypes.STOP_SOUND, fStartTime, 0f).sample = sample;
		}

		/// <summary>
		/// Starts the sample (looping when bLoop is set) and raises it to iVolume over fDuration.
		/// </summary>
		public void QueueFadeInSound(float fStartTime, float fDuration, PhantomSample sample, bool bLoop, int iVolume)
		{
			QueuedAction action = Queue(PhantomSpriteQueuedActionTypes.FADE_IN_SOUND, fStartTime, 0f);
			action.sample = sample;
			action.bFlag = bLoop;
			action.fFrom = fDuration;
			action.iValue = iVolume;
		}

		/// <summary>
		/// Fades the sample out over fDuration; it is stopped at the end when bStopWhenDone is set,
		/// otherwise it runs on silent until its clip ends.
		/// </summary>
		public void QueueFadeOutSound(float fStartTime, float fDuration, PhantomSample sample, bool bStopWhenDone = true)
		{
			QueuedAction action = Queue(PhantomSpriteQueuedActionTypes.FADE_OUT_SOUND, fStartTime, 0f);
			action.sample = sample;
			action.bFlag = bStopWhenDone;
			action.fFrom = fDuration;
		}

		public void QueueChangeText(float fStartTime, string text)
		{
			Queue(PhantomSpriteQueuedActionTypes.CHANGE_TEXT, fStartTime, 0f).sText = text;
		}

		public void QueueChangeTexture(float fStartTime, PhantomTexture texture)
		{
			Queue(PhantomSpriteQueuedActionTypes.CHANGE_TEXTURE, fStartTime, 0f).texture = texture;
		}

		public void QueueChangeAnimatingTilemap(float fStartTime, AnimatingTileMap tileMap)
		{
			Queue(PhantomSpriteQueuedActionTypes.CHANGE_ANIMATING_TILEMAP, fStartTime, 0f).tileMap = tileMap;
		}

		/// <summary>
		/// Runs the queue, then lets the content advance (tile map frames, particles).
		/// </summary>
		public void Update()
		{
			float now = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0; i < m_Actions.Count; )
			{
				QueuedAction action = m_Actions[i];
				if (now < action.fStartTime)
				{
					++i;
					continue;
				}
				float t = action.fDuration <= 0f ? 1f : Mathf.Clamp01((now - action.fStartTime) / action.fDuration);
				if (!action.bStarted)
				{
					action.bStarted = true;
					Begin(action);
				}
				Apply(action, t);
				// An action may clear the queue (through a sample or tile map call), so it is
				// looked up again before removal.
				if (t >= 1f && i < m_Actions.Count && m_Actions[i] == action)
					m_Actions.RemoveAt(i);
				else
					++i;
			}

			if (m_TileMap != null)
				m_TileMap.Update();
			if (m_Particles != null)
				m_Particles.UpdateAsset(m_MidPosition.x, m_MidPosition.y);
		}

		private void Begin(QueuedAction action)
		{
			switch (action.type)
			{
				case PhantomSpriteQueuedActionTypes.FADE:
					if (action.bFromCurrent)
						action.fFrom = m_fFadeLevel;
					break;
				case PhantomSpriteQueuedActionTypes.MOVE:
					if (action.bFromCurrent)
						action.pFrom = m_MidPosition.Clone();
					break;
				case PhantomSpriteQueuedActionTypes.SET_VISIBLE:
					m_bVisible = action.bFlag;
					break;
				case PhantomSpriteQueuedActionTypes.START_ANIMATION:
					StartAnimation();
					break;
				case PhantomSpriteQueuedActionTypes.STOP_ANIMATION:
					StopAnimation();
					break;
				case PhantomSpriteQueuedActionTypes.FLIP_ANIMATION_PLAYBACK:
					FlipAnimationPlayback();
					break;
				case PhantomSpriteQueuedActionTypes.TILE_MAP_ANIMATION:
					if (m_TileMap != null)
					{
						m_TileMap.SetPlaybackInfo(action.iValue, action.iEndValue, action.fTo, false, 0f, 0, -1);
						m_TileMap.StartAnimating();
					}
					break;
				case PhantomSpriteQueuedActionTypes.KILL_PARTICLES:
					KillParticles();
					break;
				case PhantomSpriteQueuedActionTypes.PLAY_SOUND:
					if (action.sample != null)
					{
						if (action.bFlag)
							action.sample.Loop();
						else
							action.sample.Play();
					}
					break;
				case PhantomSpriteQueuedActionTypes.STOP_SOUND:
					if (action.sample != null)
						action.sample.Stop();
					break;
				case PhantomSpriteQueuedActionTypes.FADE_IN_SOUND:
					if (action.sample != null)
					{
						action.sample.SetLoops(action.bFlag);
						action.sample.Stop();
						action.sample.SetFadeIn(action.fFrom, action.iValue);
					}
					break;
				case PhantomSpriteQueuedActionTypes.FADE_OUT_SOUND:
					if (action.sample != null)
						action.sample.FadeOut(action.fFrom, -1, action.bFlag);
					break;
				case PhantomSpriteQueuedActionTypes.CHANGE_TEXT:
					SetText(action.sText);
					break;
				case PhantomSpriteQueuedActionTypes.CHANGE_TEXTURE:
					CreateFromPhantomTexture(action.texture);
					break;
				case PhantomSpriteQueuedActionTypes.CHANGE_ANIMATING_TILEMAP:
					CreateFromAnimatingTileMap(action.tileMap);
					break;
			}
		}

		private void Apply(QueuedAction action, float t)
		{
			switch (action.type)
			{
				case PhantomSpriteQueuedActionTypes.FADE:
					SetFadeLevel(action.fFrom + (action.fTo - action.fFrom) * t);
					break;
				case PhantomSpriteQueuedActionTypes.MOVE:
					m_MidPosition = Lerp(action.pFrom, action.pTo, t);
					break;
				case PhantomSpriteQueuedActionTypes.SKEWED_PARABOLA:
					m_MidPosition = Lerp(action.pFrom, action.pTo, t);
					m_MidPosition.y += action.fSkew * 4f * t * (1f - t);
					break;
				case PhantomSpriteQueuedActionTypes.SKEWED_PARABOLA_HORIZONTAL:
					m_MidPosition = Lerp(action.pFrom, action.pTo, t);
					m_MidPosition.x += action.fSkew * 4f * t * (1f - t);
					break;
				case PhantomSpriteQueuedActionTypes.SCALE:
					SetScale(action.fFrom + (action.fTo - action.fFrom) * t);
					break;
				case PhantomSpriteQueuedActionTypes.SCALE_X:
					m_fXScale = action.fFrom + (action.fTo - action.fFrom) * t;
					break;
				case PhantomSpriteQueuedActionTypes.ROTATE:
					m_fRotation = action.fFrom + (action.fTo - action.fFrom) * t;
					break;
				case PhantomSpriteQueuedActionTypes.COLOR_SHIFT:
					m_Color = PhantomColor.Lerp(action.cFrom, action.cTo, t);
					break;
			}
		}

		private static PhantomPoint Lerp(PhantomPoint from, PhantomPoint to, float t)
		{
			return new PhantomPoint(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t);
		}
		#endregion

		#region drawing
		/// <summary>
		/// Hands the sprite's state to its content, unless it is hidden or fully faded.
		/// </summary>
		public void Draw()
		{
			if (!m_bVisible || m_fFadeLevel <= 0f)
				return;

			RenderTransform transform = BuildRenderTransform();
			if (m_Texture != null)
				m_Texture.DrawMid(m_MidPosition, transform);
			else if (m_TileMap != null)
				m_TileMap.DrawMid(m_MidPosition.x, m_MidPosition.y, m_TileMap.GetCurrentFrame(), null, transform);
			else if (m_Particles != null)
				m_Particles.DrawAsset(m_MidPosition.x, m_MidPosition.y, transform);
		}

		private RenderTransform BuildRenderTransform()
		{
			RenderTransform transform = new RenderTransform();
			float fOwnerScale = 1f;
			PhantomColor ownerColor = null;
			if (m_RenderTransform != null)
			{
				fOwnerScale = m_RenderTransform.globalScale;
				ownerColor = m_RenderTransform.color;
				transform.horizFlip = m_RenderTransform.horizFlip;
				transform.vertFlip = m_RenderTransform.vertFlip;
			}
			transform.globalScale = fOwnerScale;
			transform.xScale = m_fXScale * (m_RenderTransform != null ? m_RenderTransform.xScale : 1f);
			transform.yScale = m_fYScale * (m_RenderTransform != null ? m_RenderTransform.yScale : 1f);
			transform.color = m_Color.Clone();
			transform.color.a *= m_fFadeLevel * (ownerColor != null ? ownerColor.a : 1f);
			return transform;
		}
		#endregion
	}
}
