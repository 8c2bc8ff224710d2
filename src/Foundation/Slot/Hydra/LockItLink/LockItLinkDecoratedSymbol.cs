namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	/// <summary>
	/// A lock-it symbol (a crown) that carries a credit value, BaseCreditValue, in total bets.
	/// It draws an underlay animation under itself, a decorator texture and a text in its font
	/// over itself (with AutoMatchTextToCredit the text is the value times the total bet, kept up
	/// to date when the value or the bet changes), and its landing and trigger animations.
	/// Times are milliseconds on the PhantomUtil clock.
	/// </summary>
	public class LockItLinkDecoratedSymbol : HydraSymbol
	{
		public delegate long DelegateGetTotalBet(bool bIncludeFeatureBet);
		public delegate long DelegateGetBetPerLine();

		private readonly PhantomFont font;
		private readonly PhantomRect fontRect;
		private readonly PhantomTexture decoratorTexture;
		private readonly PhantomRect decoratorRect;

		private PhantomSprite pSprite_DecoratorFont;
		private PhantomSprite pSprite_Decorator;
		private PhantomArrayList<AnimatingAEComposition> pList_Underlays = new PhantomArrayList<AnimatingAEComposition>();
		private PhantomArrayList<PhantomSprite> pSprites_Underlay = new PhantomArrayList<PhantomSprite>();
		private AnimatingAEComposition landingAnimation;
		private AnimatingAEComposition triggerAnimation;
		private PhantomSprite pSprite_Landing;
		private PhantomSprite pSprite_Trigger;

		private DelegateGetTotalBet getTotalBet;
		private DelegateGetBetPerLine getBetPerLine;
		private long lBaseCreditValue;
		private long lShownTotalBet = -1;
		private bool bTextOutOfDate = true;

		/// <summary>
		/// The text is drawn within fontRect.w, its centre moved by (fontRect.x + w / 2,
		/// fontRect.y) from the symbol's centre; the decorator texture at decoratorRect's
		/// position from the centre. Either may be null.
		/// </summary>
		public LockItLinkDecoratedSymbol(PhantomFont font, PhantomRect fontRect, PhantomTexture decoratorTexture, PhantomRect decoratorRect, int index, AnimatingTileMap animation, float width, float height)
			: base(index, animation, width, height)
		{
			this.font = font;
			this.fontRect = fontRect ?? new PhantomRect();
			this.decoratorTexture = decoratorTexture;
			this.decoratorRect = decoratorRect ?? new PhantomRect();
			pSprite_DecoratorFont = new PhantomSprite(string.Empty, font);
			pSprite_DecoratorFont.SetDrawWithinWidth(this.fontRect.w);
			pSprite_Decorator = decoratorTexture != null ? new PhantomSprite(decoratorTexture) : null;
		}

		/// <summary>
		/// The credit value in total bets.
		/// </summary>
		public long BaseCreditValue
		{
			get { return lBaseCreditValue; }
			set
			{
				lBaseCreditValue = value;
				bTextOutOfDate = true;
			}
		}

		/// <summary>
		/// The text follows the value times the total bet.
		/// </summary>
		public bool AutoMatchTextToCredit { get; set; }

		/// <summary>
		/// Set when the bet changed: the text is made again on the next update.
		/// </summary>
		public bool BetLevelChanged
		{
			get { return bTextOutOfDate; }
			set { bTextOutOfDate |= value; }
		}

		public void AttachGetTotalBetDelegate(DelegateGetTotalBet handler)
		{
			getTotalBet = handler;
		}

		public void AttachGetBetPerLineDelegate(DelegateGetBetPerLine handler)
		{
			getBetPerLine = handler;
		}

		/// <summary>
		/// The sprite of the text (its text is the shown value).
		/// </summary>
		public PhantomSprite GetDecoratorFontSprite()
		{
			UpdateCreditText();
			return pSprite_DecoratorFont;
		}

		public void AddUnderlayAnimationSprite(AnimatingAEComposition aeComp)
		{
			if (aeComp != null)
			{
				pList_Underlays.Add(aeComp);
			}
		}

		public void SetLandingAimationSprite(AnimatingAEComposition aeComp)
		{
			landingAnimation = aeComp;
		}

		public void SetTriggerAimationSprite(AnimatingAEComposition aeComp)
		{
			triggerAnimation = aeComp;
		}

		public void StartLandingAnimationSprite(float fTime)
		{
			pSprite_Landing = StartOwnAnimation(pSprite_Landing, landingAnimation, fTime);
		}

		public void StopLandingAnimationSprite(float fTime)
		{
			StopOwnAnimation(pSprite_Landing, fTime);
		}

		public void StartTriggerAnimationSprite(float fTime)
		{
			pSprite_Trigger = StartOwnAnimation(pSprite_Trigger, triggerAnimation, fTime);
		}

		/// <summary>
		/// A copy of the composition for this symbol (made on first use), started at fTime.
		/// </summary>
		private PhantomSprite StartOwnAnimation(PhantomSprite sprite, AnimatingAEComposition aeComp, float fTime)
		{
			if (aeComp == null)
			{
				return sprite;
			}
			if (sprite == null)
			{
				sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp.Clone() as AnimatingAEComposition, midPosition, 1f);
			}
			sprite.ClearActionsQueue();
			sprite.QueueFadeFromCurrent(fTime, 1f, 0f);
			sprite.QueueStartAnimation(fTime);
			return sprite;
		}

		private static void StopOwnAnimation(PhantomSprite sprite, float fTime)
		{
			if (sprite != null)
			{
				sprite.ClearActionsQueue();
				sprite.QueueStopAnimation(fTime);
				sprite.QueueFadeFromCurrent(fTime, 0f, 0f);
			}
		}

		private void UpdateCreditText()
		{
			if (!AutoMatchTextToCredit || getTotalBet == null)
			{
				return;
			}
			long lTotalBet = getTotalBet(true);
			if (bTextOutOfDate || lTotalBet != lShownTotalBet)
			{
				bool bMoney = getBetPerLine != null && getBetPerLine() >= 100;
				pSprite_DecoratorFont.SetText(lBaseCreditValue > 0 ? HydraUtil.GetMoneyStringFromPennies(lBaseCreditValue * lTotalBet, true, bMoney, false, 1) : string.Empty);
				lShownTotalBet = lTotalBet;
				bTextOutOfDate = false;
			}
		}

		public override void Update()
		{
			base.Update();
			UpdateCreditText();
			if (pSprites_Underlay.Size() != pList_Underlays.Size())
			{
				pSprites_Underlay.Clear();
				foreach (AnimatingAEComposition aeComp in pList_Underlays)
				{
					pSprites_Underlay.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp.Clone() as AnimatingAEComposition, midPosition, 1f));
				}
			}
			foreach (PhantomSprite sprite in pSprites_Underlay)
			{
				sprite.SetMidPosition(midPosition);
				sprite.Update();
			}
			pSprite_DecoratorFont.SetMidPosition(midPosition.x + fontRect.x + fontRect.w * 0.5f, midPosition.y + fontRect.y);
			pSprite_DecoratorFont.Update();
			if (pSprite_Decorator != null)
			{
				pSprite_Decorator.SetMidPosition(midPosition.x + decoratorRect.x, midPosition.y + decoratorRect.y);
				pSprite_Decorator.Update();
			}
			foreach (PhantomSprite sprite in new PhantomSprite[] { pSprite_Landing, pSprite_Trigger })
			{
				if (sprite != null)
				{
					sprite.SetMidPosition(midPosition);
					sprite.Update();
				}
			}
		}

		public override void Draw(RenderTransform trans)
		{
			if (!bIsSymbolVisible || !bRender)
			{
				return;
			}
			foreach (PhantomSprite sprite in pSprites_Underlay)
			{
				sprite.Draw();
			}
			base.Draw(trans);
			if (pSprite_Decorator != null)
			{
				pSprite_Decorator.Draw();
			}
			if (font != null)
			{
				pSprite_DecoratorFont.Draw();
			}
			foreach (PhantomSprite sprite in new PhantomSprite[] { pSprite_Landing, pSprite_Trigger })
			{
				if (sprite != null)
				{
					sprite.Draw();
				}
			}
		}

		protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
		{
			return new LockItLinkDecoratedSymbol(font, fontRect, decoratorTexture, decoratorRect, iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight);
		}

		/// <summary>
		/// A copy keeps the settings, the delegates and the value; it makes its own sprites.
		/// </summary>
		protected override void CopyInto_Cheap(HydraSymbol pNewSymbol)
		{
			base.CopyInto_Cheap(pNewSymbol);
			LockItLinkDecoratedSymbol copy = pNewSymbol as LockItLinkDecoratedSymbol;
			if (copy == null)
			{
				return;
			}
			copy.pList_Underlays = pList_Underlays;
			copy.landingAnimation = landingAnimation;
			copy.triggerAnimation = triggerAnimation;
			copy.getTotalBet = getTotalBet;
			copy.getBetPerLine = getBetPerLine;
			copy.AutoMatchTextToCredit = AutoMatchTextToCredit;
			copy.BaseCreditValue = lBaseCreditValue;
		}
	}
}
