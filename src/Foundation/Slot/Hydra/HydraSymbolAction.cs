namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A timed change to a symbol, queued with HydraSymbol.AddHydraActionToQueue: the symbol's
	/// Update runs it once the PhantomUtil clock reaches fStartTime, until it reports itself done.
	/// </summary>
	public abstract class HydraSymbolAction
	{
		public float fStartTime;
		public float fDuration;

		protected HydraSymbolAction(float fStartTime, float fDuration)
		{
			this.fStartTime = fStartTime;
			this.fDuration = fDuration;
		}

		/// <summary>
		/// Called every update from fStartTime on; true when the action is finished.
		/// </summary>
		public abstract bool Update(HydraSymbol pSymbol, float fNow);
	}

	/// <summary>
	/// At fStartTime + fDuration: takes the symbol's overlay animation sprites off, stops its win
	/// animation, hides it (each when asked).
	/// </summary>
	public class HydraSymbolActionRemoveOverlayAnimation : HydraSymbolAction
	{
		private readonly bool bRemoveOverlays;
		private readonly bool bStopAnimation;
		private readonly bool bHideSymbol;

		public HydraSymbolActionRemoveOverlayAnimation(bool bRemoveOverlays, bool bStopAnimation, bool bHideSymbol, float fStartTime, float fDuration)
			: base(fStartTime, fDuration)
		{
			this.bRemoveOverlays = bRemoveOverlays;
			this.bStopAnimation = bStopAnimation;
			this.bHideSymbol = bHideSymbol;
		}

		public override bool Update(HydraSymbol pSymbol, float fNow)
		{
			if (fNow < fStartTime + fDuration)
			{
				return false;
			}
			if (bRemoveOverlays)
			{
				pSymbol.ClearOverlayAnimationSprites();
			}
			if (bStopAnimation)
			{
				pSymbol.StopAnimation();
			}
			if (bHideSymbol)
			{
				pSymbol.SetVisibility(false);
			}
			return true;
		}
	}
}
