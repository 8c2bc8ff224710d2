namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
	/// <summary>
	/// The Yahtzee win celebrations: every counted-up win plays the game's counter loop and
	/// stinger; a big win (celebration level 1 and up) also shows the Big Win art, Chancey's big-win
	/// animation and the two looping big-win animations, and plays the big-win sound, until the
	/// next spin.
	/// </summary>
	public class YahtzeeCelebrations : HydraSlotCelebrations
	{
		private PhantomSample pSample_CounterLoop;
		private PhantomSample pSample_Stinger;
		private PhantomSample pSample_BigWin;
		private readonly PhantomSprite[] pSprites_BigWin = new PhantomSprite[4];

		public YahtzeeCelebrations(bool showingCash) : base(showingCash)
		{
		}

		public void SetCounterLoop(PhantomSample pSample)
		{
			pSample_CounterLoop = pSample;
		}

		public void SetStinger(PhantomSample pSample)
		{
			pSample_Stinger = pSample;
		}

		public void SetBigWinSound(PhantomSample pSample)
		{
			pSample_BigWin = pSample;
		}

		/// <summary>
		/// The Big Win art at its rect, Chancey's animation at its rect, and the loop animation
		/// twice, at the right and the left rect.
		/// </summary>
		public void SetBigWinTextures(PhantomTexture pTexture_BigWin, PhantomRect pRect_BigWin, AnimatingTileMap pAnim_Chancey, PhantomRect pRect_Chancey, AnimatingTileMap pAnim_Loop, PhantomRect pRect_LoopRight, PhantomRect pRect_LoopLeft)
		{
			pSprites_BigWin[0] = new PhantomSprite(pTexture_BigWin);
			pSprites_BigWin[0].SetMidPosition(pRect_BigWin.Center());
			pSprites_BigWin[1] = new PhantomSprite(pAnim_Chancey);
			pSprites_BigWin[1].SetMidPosition(pRect_Chancey.Center());
			pSprites_BigWin[2] = new PhantomSprite(pAnim_Loop.Clone());
			pSprites_BigWin[2].SetMidPosition(pRect_LoopRight.Center());
			pSprites_BigWin[3] = new PhantomSprite(pAnim_Loop.Clone());
			pSprites_BigWin[3].SetMidPosition(pRect_LoopLeft.Center());
			foreach (PhantomSprite pSprite in pSprites_BigWin)
			{
				pSprite.SetFadeLevel(0f);
			}
		}

		protected override PhantomSample GetCounterLoop(int iCelebrationLevel)
		{
			return pSample_CounterLoop;
		}

		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			return pSample_CounterLoop;
		}

		protected override PhantomSample GetStinger(int iCelebrationLevel)
		{
			return pSample_Stinger;
		}

		protected override void HandleMainAreaCelebrations()
		{
			base.HandleMainAreaCelebrations();
			if (iCurrentCelebrationLevel < 1 || pSprites_BigWin[0] == null)
			{
				return;
			}
			float fTime = PhantomUtil.PhantomGetTimeMS();
			foreach (PhantomSprite pSprite in pSprites_BigWin)
			{
				pSprite.QueueFade(fTime, 0f, 1f, 250f);
				pSprite.StartAnimation();
			}
			if (pSample_BigWin != null)
			{
				pSample_BigWin.Play();
			}
		}

		protected override void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations();
			foreach (PhantomSprite pSprite in pSprites_BigWin)
			{
				if (pSprite != null)
				{
					pSprite.ClearActionsQueue();
					pSprite.StopAnimation();
					pSprite.SetFadeLevel(0f);
				}
			}
		}

		public override void Update()
		{
			base.Update();
			foreach (PhantomSprite pSprite in pSprites_BigWin)
			{
				if (pSprite != null)
				{
					pSprite.Update();
				}
			}
		}

		public override void DrawMainAreaCelebrations()
		{
			base.DrawMainAreaCelebrations();
			foreach (PhantomSprite pSprite in pSprites_BigWin)
			{
				if (pSprite != null)
				{
					pSprite.Draw();
				}
			}
		}
	}
}
