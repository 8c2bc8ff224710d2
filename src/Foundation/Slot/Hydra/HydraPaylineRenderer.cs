// Stand-in for the Hydra payline renderer: keeps the shown line's points and its paybox sprites; draws nothing.
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Shows one winning line at a time: CreatePayline keeps the line through the mid positions of
	/// the line's symbols and puts a paybox (CreateBoxes, CreateBox) around each of its first
	/// winningSymbolCount symbols, in the line's paybox colour. Reset clears both.
	/// </summary>
	public class HydraPaylineRenderer
	{
		protected PhantomTexture pTexture_Payline;
		protected PhantomTexture pTexture_Paybox;
		protected float fPaylineThickness = 4f;
		protected float fHighlighterThickness = 4f;

		protected WinningLineInfo pCurrentPayline = null;
		protected PhantomArrayList<PhantomPoint> pList_PaylinePoints = new PhantomArrayList<PhantomPoint>();
		protected PhantomArrayList<PhantomSprite> pSpriteList_Payboxes = new PhantomArrayList<PhantomSprite>();

		public HydraPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable)
		{
			pTexture_Payline = paylineDrawable;
			pTexture_Paybox = payboxDrawable;
		}

		public void SetPaylineThickness(float fThickness)
		{
			fPaylineThickness = fThickness;
		}

		public void SetHighlighterThickness(float fThickness)
		{
			fHighlighterThickness = fThickness;
		}

		public float GetPaylineThickness()
		{
			return fPaylineThickness;
		}

		/// <summary>
		/// Replaces what is shown with this line.
		/// </summary>
		public virtual void CreatePayline(WinningLineInfo payline)
		{
			Reset();
			pCurrentPayline = payline;
			PhantomArrayList<HydraSymbol> symbols = payline.GetSymbolsInPayline();
			if (symbols != null)
			{
				foreach (HydraSymbol symbol in symbols)
				{
					if (symbol != null)
						pList_PaylinePoints.Add(symbol.GetMidPosition().Clone());
				}
			}
			CreateBoxes(payline);
		}

		public virtual void CreateBoxes(WinningLineInfo payline)
		{
			PhantomArrayList<HydraSymbol> symbols = payline.GetSymbolsInPayline();
			if (symbols == null)
				return;
			int iCount = System.Math.Min(payline.winningSymbolCount, symbols.Size());
			for (int i = 0; i < iCount; i++)
			{
				if (symbols.At(i) != null)
					CreateBox(symbols.At(i), payline.payboxColor);
			}
		}

		protected virtual void CreateBox(HydraSymbol pSymbol, PhantomColor color)
		{
			PhantomSprite sprite = new PhantomSprite(pTexture_Paybox);
			sprite.SetMidPosition(pSymbol.GetMidPosition().Clone());
			if (color != null)
				sprite.SetColor(color.Clone());
			pSpriteList_Payboxes.Add(sprite);
		}

		public virtual void Reset()
		{
			pCurrentPayline = null;
			pList_PaylinePoints.Clear();
			pSpriteList_Payboxes.Clear();
		}

		public WinningLineInfo GetCurrentPayline()
		{
			return pCurrentPayline;
		}

		public int GetNumberOfPayboxes()
		{
			return pSpriteList_Payboxes.Size();
		}

		public virtual void Update()
		{
			foreach (PhantomSprite sprite in pSpriteList_Payboxes)
				sprite.Update();
		}

		public virtual void Draw()
		{
			if (pCurrentPayline == null)
				return;
			foreach (PhantomSprite sprite in pSpriteList_Payboxes)
				sprite.Draw();
		}
	}
}
