// Stand-in for the Hydra symbol-scaling payline renderer: keeps the scaled paybox sprites; draws nothing.
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Shows a winning line by scaling each winning symbol's box up to fSymbolScale times the
	/// reel plate's scale over fScaleDuration milliseconds, offset by the paybox offset; the
	/// textures are the optional box art. SetPaylineCycleRate is how long each line stays shown.
	/// </summary>
	public class HydraSymbolScalingPaylineRenderer : HydraPaylineRenderer
	{
		public delegate float ReelplateScaleFunc();

		ReelplateScaleFunc fnReelplateScale;
		float fSymbolScale;
		float fScaleDuration;
		float fPaylineCycleRate = 0f;
		bool bShouldAllClonedSymbolsAnimate = false;
		PhantomPoint pReelFrameMinCenter;
		PhantomPoint pPayboxOffset;
		PhantomTexture[] pTextures_Box;

		public HydraSymbolScalingPaylineRenderer(ReelplateScaleFunc fnReelplateScale, PhantomTexture payboxDrawable, float fSymbolScale, float fScaleDuration,
			PhantomPoint reelFrameMinCenter, PhantomTexture pTexture_BoxTop, PhantomTexture pTexture_BoxSide, PhantomTexture pTexture_BoxCorner, PhantomPoint payboxOffset)
			: base(null, payboxDrawable)
		{
			this.fnReelplateScale = fnReelplateScale;
			this.fSymbolScale = fSymbolScale;
			this.fScaleDuration = fScaleDuration;
			pReelFrameMinCenter = reelFrameMinCenter;
			pPayboxOffset = payboxOffset ?? new PhantomPoint();
			pTextures_Box = new PhantomTexture[] { pTexture_BoxTop, pTexture_BoxSide, pTexture_BoxCorner };
		}

		public void SetShouldAllClonedSymbolsAnimate(bool bAnimate)
		{
			bShouldAllClonedSymbolsAnimate = bAnimate;
		}

		public void SetPaylineCycleRate(float fCycleRate)
		{
			fPaylineCycleRate = fCycleRate;
		}

		public float GetPaylineCycleRate()
		{
			return fPaylineCycleRate;
		}

		protected override void CreateBox(HydraSymbol pSymbol, PhantomColor color)
		{
			PhantomPoint mid = pSymbol.GetMidPosition();
			PhantomSprite sprite = new PhantomSprite(pTexture_Paybox);
			sprite.SetMidPosition(mid.x + pPayboxOffset.x, mid.y + pPayboxOffset.y);
			if (color != null)
				sprite.SetColor(color.Clone());
			float fReelplateScale = (fnReelplateScale != null) ? fnReelplateScale() : 1f;
			sprite.QueueScale(PhantomUtil.PhantomGetTimeMS(), fReelplateScale, fSymbolScale * fReelplateScale, fScaleDuration);
			if (bShouldAllClonedSymbolsAnimate)
				sprite.StartAnimation();
			pSpriteList_Payboxes.Add(sprite);
		}
	}
}
