// Stand-in for the Phantom renderer's animating tile map: frames advance with time; draws nothing.
namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Plays frames startFrame..endFrame of a tile map at fps frames a second on the PhantomUtil
	/// clock, advancing in Update. At the end it loops back (to loopBackToFrame when that lies in
	/// the range, after loopDelay milliseconds), turns round (pingPong) or stops on the last frame.
	/// When stopped it rests on staticFrame, drawn from the static tile map.
	/// </summary>
	public class AnimatingTileMap
	{
		protected PhantomTileMap staticSymbolTileMap;
		protected PhantomTileMap animationTileMap;
		protected int staticFrame;
		protected int startFrame;
		protected int endFrame;
		protected int holdFrame;
		protected int loopBackToFrame;
		protected bool bLoops;
		protected bool pingPong;
		protected float fps;
		protected float loopDelay;

		protected bool isAnimating;
		protected float lastUpdateTime;
		protected int currentFrame;
		protected bool bPaused;
		protected float pausedStartTime;
		protected bool bIsAnimatingForward = true;

		public AnimatingTileMap()
		{
		}

		public AnimatingTileMap(PhantomTileMap staticTileMap, PhantomTileMap animationTileMap, int iStaticFrame, int iStartFrame, int iEndFrame, float fFps)
			: this(staticTileMap, animationTileMap, iStaticFrame, iStartFrame, iEndFrame, fFps, false, 0f, 0, iStartFrame)
		{
		}

		public AnimatingTileMap(PhantomTileMap staticTileMap, PhantomTileMap animationTileMap, int iStaticFrame, int iStartFrame, int iEndFrame, float fFps,
			bool bLoops, float fLoopDelay, int iHoldFrame, int iLoopBackToFrame)
		{
			staticSymbolTileMap = staticTileMap;
			this.animationTileMap = animationTileMap;
			staticFrame = iStaticFrame;
			currentFrame = iStaticFrame;
			SetPlaybackInfo(iStartFrame, iEndFrame, fFps, bLoops, fLoopDelay, iHoldFrame, iLoopBackToFrame);
		}

		/// <summary>
		/// One tile map for both the animation and the resting frame (the start frame).
		/// </summary>
		public AnimatingTileMap(PhantomTileMap tileMap, int iStartFrame, int iEndFrame, float fFps)
			: this(tileMap, iStartFrame, iEndFrame, fFps, false, 0f, 0, iStartFrame)
		{
		}

		public AnimatingTileMap(PhantomTileMap tileMap, int iStartFrame, int iEndFrame, float fFps, bool bLoops)
			: this(tileMap, iStartFrame, iEndFrame, fFps, bLoops, 0f, 0, iStartFrame)
		{
		}

		public AnimatingTileMap(PhantomTileMap tileMap, int iStartFrame, int iEndFrame, float fFps, bool bLoops, float fLoopDelay, int iHoldFrame, int iLoopBackToFrame)
			: this(tileMap, tileMap, iStartFrame, iStartFrame, iEndFrame, fFps, bLoops, fLoopDelay, iHoldFrame, iLoopBackToFrame)
		{
		}

		/// <summary>
		/// Sets the frame range, rate (frames a second), looping, the pause before each loop
		/// (milliseconds), the hold frame and the frame a loop goes back to (-1, or one outside the
		/// range, means the start frame).
		/// </summary>
		public void SetPlaybackInfo(int iStartFrame, int iEndFrame, float fFps, bool bLoops, float fLoopDelay = 0f, int iHoldFrame = 0, int iLoopBackToFrame = -1)
		{
			startFrame = iStartFrame;
			endFrame = iEndFrame;
			fps = fFps;
			this.bLoops = bLoops;
			loopDelay = fLoopDelay;
			holdFrame = iHoldFrame;
			loopBackToFrame = iLoopBackToFrame;
		}

		public virtual AnimatingTileMap Clone()
		{
			AnimatingTileMap clone = new AnimatingTileMap();
			clone.staticSymbolTileMap = staticSymbolTileMap;
			clone.animationTileMap = animationTileMap;
			clone.staticFrame = staticFrame;
			clone.startFrame = startFrame;
			clone.endFrame = endFrame;
			clone.holdFrame = holdFrame;
			clone.loopBackToFrame = loopBackToFrame;
			clone.bLoops = bLoops;
			clone.pingPong = pingPong;
			clone.fps = fps;
			clone.loopDelay = loopDelay;
			clone.isAnimating = isAnimating;
			clone.lastUpdateTime = lastUpdateTime;
			clone.currentFrame = currentFrame;
			clone.bPaused = bPaused;
			clone.pausedStartTime = pausedStartTime;
			clone.bIsAnimatingForward = bIsAnimatingForward;
			return clone;
		}

		/// <summary>
		/// Starts from the start frame (the end frame when playing backwards).
		/// </summary>
		public virtual void StartAnimating()
		{
			isAnimating = true;
			bPaused = false;
			lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
			currentFrame = bIsAnimatingForward ? startFrame : endFrame;
		}

		public virtual void StopAnimating()
		{
			isAnimating = false;
			currentFrame = staticFrame;
		}

		/// <summary>
		/// Reverses the playback direction.
		/// </summary>
		public virtual void FlipPlayback()
		{
			bIsAnimatingForward = !bIsAnimatingForward;
		}

		/// <summary>
		/// Advances one frame for every 1000 / fps milliseconds passed since the last step.
		/// </summary>
		public virtual void Update()
		{
			if (!isAnimating || bPaused || fps <= 0f)
				return;
			float now = PhantomUtil.PhantomGetTimeMS();
			float frameTime = 1000f / fps;
			while (isAnimating && now - lastUpdateTime >= frameTime)
			{
				lastUpdateTime += frameTime;
				Step();
			}
		}

		private void Step()
		{
			int last = bIsAnimatingForward ? endFrame : startFrame;
			if (currentFrame != last)
			{
				currentFrame += bIsAnimatingForward ? 1 : -1;
				return;
			}
			if (!bLoops)
			{
				isAnimating = false;
				return;
			}
			if (pingPong)
			{
				bIsAnimatingForward = !bIsAnimatingForward;
				if (startFrame != endFrame)
					currentFrame += bIsAnimatingForward ? 1 : -1;
			}
			else if (loopBackToFrame >= startFrame && loopBackToFrame <= endFrame && bIsAnimatingForward)
				currentFrame = loopBackToFrame;
			else
				currentFrame = bIsAnimatingForward ? startFrame : endFrame;
			lastUpdateTime += loopDelay;
		}

		/// <summary>
		/// Draws frame of the animation tile map while animating, else the static one, centred on
		/// (xMid, yMid). Nothing is rendered.
		/// </summary>
		public virtual void DrawMid(float xMid, float yMid, int frame, PhantomRect rectModifier, RenderTransform transform)
		{
		}

		/// <summary>
		/// One pass over the frame range in milliseconds (without loop delays).
		/// </summary>
		public float GetAnimationDuration()
		{
			return fps > 0f ? (endFrame - startFrame + 1) * 1000f / fps : 0f;
		}

		public int GetCurrentFrame()
		{
			return currentFrame;
		}

		public void SetCurrentFrame(int iFrame)
		{
			currentFrame = iFrame;
		}

		public void SetStaticFrame(int iFrame)
		{
			staticFrame = iFrame;
			if (!isAnimating)
				currentFrame = iFrame;
		}

		public int GetStartFrame()
		{
			return startFrame;
		}

		public void SetStartFrame(int iFrame)
		{
			startFrame = iFrame;
		}

		public int GetEndFrame()
		{
			return endFrame;
		}

		public void SetEndFrame(int iFrame)
		{
			endFrame = iFrame;
		}

		public float GetFrameRate()
		{
			return fps;
		}

		public void SetLoopFlag(bool bLoops)
		{
			this.bLoops = bLoops;
		}

		public bool Loops()
		{
			return bLoops;
		}

		public bool IsAnimating()
		{
			return isAnimating;
		}
	}
}
