/*
 * Draws paybox celebrations over winning symbols by reusing five prebuilt sprites, not by creating
 * new ones for each win. AddPayboxAnimation must run first. It clones the win-box composition five
 * times and puts a clone of each of the two particle systems into layers 0 and 1 of every copy,
 * keeping all ten particle clones. CreateBoxes then stops and clears those particles, and shows
 * one prebuilt sprite on each winning symbol.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ChimneyStacksHD
{
	internal class ChimneyStacksHDPaylineRenderer : HydraPaylineRenderer 
	{


		protected AnimatingAEComposition pSymbolWinBox;
		protected NewPhantomParticleSystem pSymbolWinBoxLayerOne;

		/// <summary>
		/// Holds five sprites, one for each reel position, in the order CreateBoxes indexes them.
		/// </summary>
		private PhantomArrayList<PhantomSprite> pSpriteList_PayboxesCustom = new PhantomArrayList<PhantomSprite>();
		/// <summary>
		/// Keeps both particle clones of every paybox (ten in all) so CreateBoxes can stop and
		/// clear them before reuse.
		/// </summary>
		private List<NewPhantomParticleSystem> pList_PayBoxParticles = new List<NewPhantomParticleSystem>();

		const float _FLOAT0 = 0f;
		const float _FLOAT1 = 1f;
		const float _FLOAT_HALF = 0.5f;

		protected long m_iBetPerLine;
		public bool IsBaseGame;	

		public ChimneyStacksHDPaylineRenderer (PhantomTexture paylineDrawable, PhantomTexture payboxDrawable)
			: base(paylineDrawable, payboxDrawable)
		{
		}

		public void SetBetPerLine(long lBetPerLine)
		{
			m_iBetPerLine = lBetPerLine;
		}

		public void AddPayboxAnimation( AnimatingAEComposition pSymbolWinBoxAecomp, NewPhantomParticleSystem pSymbolWinBoxLayerOneParticle, NewPhantomParticleSystem pSymbolWinBackChaser)   
		{
			pSymbolWinBox = pSymbolWinBoxAecomp;
			pSymbolWinBoxLayerOne = pSymbolWinBoxLayerOneParticle;
			
			//CREATE 5 COPIES OF THE PAYBOX, (ONE FOR EACH SYMBOL)
			PhantomPoint symbolScale = new PhantomPoint(_FLOAT_HALF,_FLOAT_HALF);

			// Creates five separate boxes, each with its own composition and particle clones, so
			// several winning symbols can animate at once without sharing state.
			for (int i = 0; i < 5; i++) 
			{
				NewPhantomParticleSystem tempPhantomParticleSystemOne = pSymbolWinBoxLayerOne.Clone() ;
				NewPhantomParticleSystem tempPhantomParticleSystemTwo = pSymbolWinBackChaser.Clone() ;
				
				PhantomSprite tempSpriteOne = PhantomSpriteFactory.CreateAnimatingAECompSprite((pSymbolWinBox.Clone() as AnimatingAEComposition),symbolScale,_FLOAT1); 
				PhantomSprite tempSpriteTwo = PhantomSpriteFactory.CreateParticleSprite((tempPhantomParticleSystemOne), symbolScale, _FLOAT1, false, true); 
				PhantomSprite tempSpriteThree = PhantomSpriteFactory.CreateParticleSprite((tempPhantomParticleSystemTwo), symbolScale, _FLOAT1, false, true); 
				// Layer 0 is given the back-chaser particle clone and layer 1 the layer-one
				// particle clone.
				tempSpriteOne.GetAEComp().ReplaceLayerWithPhantomSprite(0,tempSpriteThree);
				tempSpriteOne.GetAEComp().ReplaceLayerWithPhantomSprite(1, tempSpriteTwo); 
				pSpriteList_PayboxesCustom.Add(tempSpriteOne);

				pList_PayBoxParticles.Add(tempPhantomParticleSystemOne);
				pList_PayBoxParticles.Add(tempPhantomParticleSystemTwo);

			}
		}

		/// <summary>
		/// Returns early for an empty payline, before any particles are stopped.
		/// </summary>
		public override void CreateBoxes(WinningLineInfo payline)
		{
			PhantomArrayList<HydraSymbol> payboxSymbols = payline.GetSymbolsInPayline();
			int i;
			int max = payboxSymbols.Size();
			
			if (max == 0)
			{
				return;
			}

			// Stops and kills particles left over from the previous payline, so the reused boxes
			// start empty.
			foreach (NewPhantomParticleSystem item in pList_PayBoxParticles) {
				item.Stop();
				item.KillAll();
			}

			//DEAL WITH DIFFERENT AMOUNT OF CELEBRATION
			for (i = 0; i < 5; i++) 
			{	
				// The check is made on the first symbol: if it is a bonus symbol, no boxes are
				// shown. Otherwise, with winningSymbolCount 3, boxes 0, 1 and 2 are placed on
				// symbols 0, 1 and 2.
				if ( !(payboxSymbols.At(0).IsBonusSymbol())  && i < payline.winningSymbolCount) 
				{
					//REUSE PARTICLES - SO STOP THE ANIMATION DONT DELETE
					pSpriteList_PayboxesCustom.At(i).StopAnimation();

					pSpriteList_Payboxes.Add(pSpriteList_PayboxesCustom.At(i));

					//deal with multiple of the same symbol in the paybox
					pSpriteList_Payboxes.At(i).SetMidPosition(payboxSymbols.At(i).GetMidPosition()); 
					pSpriteList_Payboxes.At(i).StartAnimation();
					// Both replaced particle layers are started as well as the composition itself.
					pSpriteList_Payboxes.At(i).GetAEComp().GetLayer(0).StartAnimating();
					pSpriteList_Payboxes.At(i).GetAEComp().GetLayer(1).StartAnimating();
				}
			}
		}
	}
}
