/*
 * Adds a big-win hat animation on top of the base celebrations. SetBigWinAnimation must supply the
 * sprite before a level 2 or 3 celebration or FadeHat, since those paths do not check for null.
 * The public bIsHatPlayed flag makes the hat play once until outside code clears it.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ChimneyStacksHD
{
	internal class ChimneyStacksHDSlotCelebrations : HydraSlotCelebrations 
	{
		private PhantomSprite pSprite_BigWinHat;
		public bool bIsHatPlayed = false;

		public ChimneyStacksHDSlotCelebrations (bool _bShowAsCash)
			: base(_bShowAsCash)
		{
		}


		public void SetBigWinAnimation(AnimatingAEComposition animationAeComp)
		{
			pSprite_BigWinHat = PhantomSpriteFactory.CreateAnimatingAECompSprite(animationAeComp,new PhantomPoint(0.5f,0.5f),0f);
		}

		protected override void HandleMainAreaParticles()
		{
			base.HandleMainAreaParticles();
			if(iCurrentCelebrationLevel == 2 || iCurrentCelebrationLevel == 3)
			{
				if(!bIsHatPlayed)
				{
					float curTime = PhantomUtil.PhantomGetTimeMS();
					// Fades in over 250 ms and starts the animation. A fade-out is then queued at
					// the end time, for example now plus 3000 ms for a 3000 ms animation.
					pSprite_BigWinHat.QueueFade(curTime, 0,1f,250);
					pSprite_BigWinHat.QueueStartAnimation(curTime);
					curTime+=pSprite_BigWinHat.GetAEComp().GetAnimationDuration();
					pSprite_BigWinHat.QueueFade(curTime,1.0f,0,250);
					bIsHatPlayed = true;
				}	
			}
			
		}

		public override void Update()
		{
			base.Update();
			if(pSprite_BigWinHat != null)
				pSprite_BigWinHat.Update();
		}
		
		public override void DrawMainAreaCelebrations()
		{
			base.DrawMainAreaCelebrations();
			if(pSprite_BigWinHat != null)
				pSprite_BigWinHat.Draw();
			
		}


		public void FadeHat(float fTime)
		{
			// Stops the animation, drops any queued hat fades and fades from the current alpha to
			// zero over 50 ms.
			pSprite_BigWinHat.QueueStopAnimation(50f);
			pSprite_BigWinHat.ClearActionsQueue();
			pSprite_BigWinHat.QueueFadeFromCurrent(fTime,0,50f);
		}
	}
}
