namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One symbol of a reel game: its ID (index), its pays, how it behaves on paylines (wild,
	/// scatter, bonus, multipliers) and how it is shown (animation, position, win animation).
	/// The game builds one prototype per symbol ID; the reels show cheap clones of it, one per row.
	///
	/// Pays: SetSymbolPay takes the math model's array (entry n = pay for n + 1 of a kind);
	/// GetSymbolPay(count) is the pay for count of a kind, 0 where there is none.
	/// Wilds: SetWildBehavior(isWild, wildsCountAsThis) – a wild substitutes on a line for any
	/// symbol whose wildsCountAsThis is set (the default).
	/// </summary>
	public class HydraSymbol
	{
		protected int iSymbolIndex;
		protected AnimatingTileMap pAnimation;
		protected float fSymbolWidth;
		protected float fSymbolHeight;
		protected bool bIsSymbolVisible = true;
		protected PhantomPoint midPosition = new PhantomPoint();

		/// <summary>
		/// A sprite whose fade level is the symbol's draw alpha; each symbol has its own until a
		/// game gives the grid a shared one.
		/// </summary>
		public PhantomSprite pSprite_Controller = new PhantomSprite();

		protected int[] iSymbolPays = new int[0];
		protected int iSymbolRank;
		protected bool bIsWild;
		protected bool bWildsCountAsThis = true;
		protected bool bIsBonusSymbol;
		protected bool bIsScatterSymbol;
		protected bool bRender = true;
		protected bool bIsOverlay;
		protected bool bIsAdjustable = true;
		protected int iPaylineMultiplier = 1;
		protected bool bShowPaylineMultiplier;
		protected int iWildOnlyMultiplier = 1;
		protected bool bShowWildOnlyMultiplier;
		protected bool bMultiplierIsAdditive;
		protected PhantomSample pSample_Winning;
		protected PhantomArrayList<int> pList_TallSymbolPieces = new PhantomArrayList<int>();
		protected PhantomArrayList<PhantomSprite> pList_AECompAnimations = new PhantomArrayList<PhantomSprite>();
		protected PhantomArrayList<PhantomPoint> pList_AECompOffsets = new PhantomArrayList<PhantomPoint>();
		protected PhantomArrayList<PhantomSprite> pList_OverlayAnimations = new PhantomArrayList<PhantomSprite>();
		protected PhantomArrayList<HydraSymbolAction> pList_HydraActions = new PhantomArrayList<HydraSymbolAction>();
		protected bool bAnimationEnabled = true;
		protected bool bAnimating;
		protected float fAnimationDuration;
		protected float fAnimationEndTime;
		protected RenderTransform pRenderTransform;
		/// <summary>
		/// False for a cheap clone until it first animates, when it takes its own copies.
		/// </summary>
		protected bool bOwnsAnimations = true;

		public HydraSymbol(int index, AnimatingTileMap animation, float width, float height)
		{
			iSymbolIndex = index;
			iSymbolRank = index;
			pAnimation = animation;
			fSymbolWidth = width;
			fSymbolHeight = height;
		}

		public int GetIndex()
		{
			return iSymbolIndex;
		}

		#region Pays and behaviour
		/// <summary>
		/// pays[n] is the pay for n + 1 of a kind. The array is copied.
		/// </summary>
		public void SetSymbolPay(int[] pays)
		{
			iSymbolPays = pays != null ? (int[])pays.Clone() : new int[0];
		}

		/// <summary>
		/// The pay for iCount of a kind; 0 for a count with no pay.
		/// </summary>
		public int GetSymbolPay(int iCount)
		{
			return (iCount >= 1 && iCount <= iSymbolPays.Length) ? iSymbolPays[iCount - 1] : 0;
		}

		public void SetSymbolRank(int iRank)
		{
			iSymbolRank = iRank;
		}

		/// <summary>
		/// The rank reported with line and scatter pays; the symbol ID unless set.
		/// </summary>
		public int GetSymbolRank()
		{
			return iSymbolRank;
		}

		public void SetWildBehavior(bool isWild, bool wildsCountAsThis)
		{
			bIsWild = isWild;
			bWildsCountAsThis = wildsCountAsThis;
		}

		public bool SymbolIsWild()
		{
			return bIsWild;
		}

		/// <summary>
		/// Whether a wild may stand in for this symbol.
		/// </summary>
		public bool WildsCountAsThis()
		{
			return bWildsCountAsThis;
		}

		public void SetIsBonusSymbol(bool bBonus)
		{
			bIsBonusSymbol = bBonus;
		}

		public bool IsBonusSymbol()
		{
			return bIsBonusSymbol;
		}

		/// <summary>
		/// A scatter pays by its count anywhere on the reels (HydraReelSet.SetScatterPayout), never
		/// on a payline.
		/// </summary>
		public void SetIsScatterSymbol(bool bScatter)
		{
			bIsScatterSymbol = bScatter;
		}

		public bool IsScatterSymbol()
		{
			return bIsScatterSymbol;
		}

		/// <summary>
		/// A symbol that is not adjustable stays where it lands.
		/// </summary>
		public void SetIsAdjustable(bool bAdjustable)
		{
			bIsAdjustable = bAdjustable;
		}

		/// <summary>
		/// The multiplier this symbol gives a winning payline it is part of; bShow asks for the
		/// multiplier to be shown on the symbol.
		/// </summary>
		public void SetPaylineMultiplierBehavior(int iMultiplier, bool bShow)
		{
			iPaylineMultiplier = iMultiplier;
			bShowPaylineMultiplier = bShow;
		}

		public int GetPaylineMultiplier()
		{
			return iPaylineMultiplier;
		}

		/// <summary>
		/// The multiplier this symbol gives when it counts as a wild (ways games add
		/// multiplier - 1 ways on its reel).
		/// </summary>
		public void SetWildOnlyMultiplierBehavior(int iMultiplier, bool bShow)
		{
			iWildOnlyMultiplier = iMultiplier;
			bShowWildOnlyMultiplier = bShow;
		}

		public int GetWildOnlyMultiplier()
		{
			return iWildOnlyMultiplier;
		}

		/// <summary>
		/// Several multiplying symbols on one line add their multipliers instead of multiplying
		/// them.
		/// </summary>
		public void SetMultiplierBehaviorAdditive()
		{
			bMultiplierIsAdditive = true;
		}

		public bool IsMultiplierAdditive()
		{
			return bMultiplierIsAdditive;
		}

		/// <summary>
		/// Marks a symbol ID as a piece of the tall symbol this one belongs to.
		/// </summary>
		public void AddTallSymbolPiece(int iSymbolID)
		{
			pList_TallSymbolPieces.Add(iSymbolID);
		}

		/// <summary>
		/// Whether a symbol ID is this symbol or a piece of its tall symbol: on a line they count
		/// as one symbol.
		/// </summary>
		public bool IsSameTallSymbol(int iSymbolID)
		{
			return iSymbolID == iSymbolIndex || pList_TallSymbolPieces.Contains(iSymbolID);
		}
		#endregion

		#region Presentation
		public void SetRenderBehavior(bool render, bool isOverlay)
		{
			bRender = render;
			bIsOverlay = isOverlay;
		}

		/// <summary>
		/// Overlay symbols are drawn after all the others of their reel set.
		/// </summary>
		public bool IsOverlay()
		{
			return bIsOverlay;
		}

		public void SetWinningSound(PhantomSample sample)
		{
			pSample_Winning = sample;
		}

		public PhantomSample GetWinningSound()
		{
			return pSample_Winning;
		}

		/// <summary>
		/// Adds a win animation centred on the symbol (games that set two read the second with
		/// GetAECompSymbolAnimations().At(1); ClearListOfAECompsAsSymbolsAnimations starts over).
		/// </summary>
		public void SetAECompAsSymbolAnimation(AnimatingAEComposition aeComp)
		{
			SetAECompAsSymbolAnimationWithOffset(aeComp, new PhantomPoint());
		}

		/// <summary>
		/// Adds a win animation drawn at the symbol's centre moved by offset.
		/// </summary>
		public void SetAECompAsSymbolAnimationWithOffset(AnimatingAEComposition aeComp, PhantomPoint offset)
		{
			if (aeComp == null)
			{
				return;
			}
			pList_AECompAnimations.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, midPosition, 1f));
			pList_AECompOffsets.Add(offset != null ? offset.Clone() : new PhantomPoint());
		}

		public void ClearListOfAECompsAsSymbolsAnimations()
		{
			pList_AECompAnimations.Clear();
			pList_AECompOffsets.Clear();
		}

		public PhantomArrayList<PhantomSprite> GetAECompSymbolAnimations()
		{
			return pList_AECompAnimations;
		}

		public void AddOverlayAnimationSprite(PhantomSprite sprite)
		{
			pList_OverlayAnimations.Add(sprite);
		}

		public void ClearOverlayAnimationSprites()
		{
			pList_OverlayAnimations.Clear();
		}

		/// <summary>
		/// Update runs the action from its start time until it is done.
		/// </summary>
		public void AddHydraActionToQueue(HydraSymbolAction action)
		{
			pList_HydraActions.Add(action);
		}

		public void SetAnimationEnabled(bool bEnabled)
		{
			bAnimationEnabled = bEnabled;
			if (!bEnabled)
			{
				StopAnimation();
			}
		}

		/// <summary>
		/// How long a started win animation runs, in ms; 0 lets it run until stopped.
		/// </summary>
		public void SetAnimationDuration(float fDuration)
		{
			fAnimationDuration = fDuration;
		}

		/// <summary>
		/// Starts the win animation (tile map and compositions) for a win of the given kind.
		/// </summary>
		public void StartAnimation(WinningLineTypes eType)
		{
			if (!bAnimationEnabled)
			{
				return;
			}
			if (!bOwnsAnimations)
			{
				CloneAnimationsFrom(this);
			}
			bAnimating = true;
			fAnimationEndTime = fAnimationDuration > 0f ? PhantomUtil.PhantomGetTimeMS() + fAnimationDuration : 0f;
			if (pAnimation != null)
			{
				pAnimation.StartAnimating();
			}
			foreach (PhantomSprite sprite in pList_AECompAnimations)
			{
				sprite.StartAnimation();
			}
		}

		public void StopAnimation()
		{
			bAnimating = false;
			if (!bOwnsAnimations)
			{
				return;
			}
			if (pAnimation != null)
			{
				pAnimation.StopAnimating();
			}
			foreach (PhantomSprite sprite in pList_AECompAnimations)
			{
				sprite.StopAnimation();
			}
		}

		public bool IsAnimating()
		{
			return bAnimating;
		}

		/// <summary>
		/// Drops the queued actions of every sprite the symbol owns.
		/// </summary>
		public void EndAllActions()
		{
			foreach (PhantomSprite sprite in pList_AECompAnimations)
			{
				sprite.ClearActionsQueue();
			}
			foreach (PhantomSprite sprite in pList_OverlayAnimations)
			{
				sprite.ClearActionsQueue();
			}
		}

		/// <summary>
		/// A hidden symbol draws nothing.
		/// </summary>
		public void SetVisibility(bool bVisible)
		{
			bIsSymbolVisible = bVisible;
		}

		public bool GetVisibility()
		{
			return bIsSymbolVisible;
		}

		public void SetMidPosition(PhantomPoint point)
		{
			midPosition.x = point.x;
			midPosition.y = point.y;
		}

		public PhantomPoint GetMidPosition()
		{
			return midPosition;
		}

		public float GetSymbolWidth()
		{
			return fSymbolWidth;
		}

		public float GetSymbolHeight()
		{
			return fSymbolHeight;
		}

		/// <summary>
		/// The symbol's rectangle centred on where it is now.
		/// </summary>
		public PhantomRect GetRectAtCurrentPosition()
		{
			return PhantomUtil.CreateRectFromCenterCoord(midPosition, fSymbolWidth, fSymbolHeight);
		}

		public void SetRenderTransform(RenderTransform trans)
		{
			pRenderTransform = trans;
		}

		/// <summary>
		/// Advances the animations and ends a timed win animation.
		/// </summary>
		public virtual void Update()
		{
			if (bAnimating && fAnimationEndTime > 0f && PhantomUtil.PhantomGetTimeMS() >= fAnimationEndTime)
			{
				StopAnimation();
			}
			if (pAnimation != null)
			{
				pAnimation.Update();
			}
			for (int i = 0; bOwnsAnimations && i < pList_AECompAnimations.Size(); i++)
			{
				PhantomPoint offset = pList_AECompOffsets[i];
				pList_AECompAnimations[i].SetMidPosition(midPosition.x + offset.x, midPosition.y + offset.y);
				pList_AECompAnimations[i].Update();
			}
			foreach (PhantomSprite sprite in pList_OverlayAnimations)
			{
				sprite.Update();
			}
			if (pSprite_Controller != null)
			{
				pSprite_Controller.Update();
			}
			float fNow = PhantomUtil.PhantomGetTimeMS();
			pList_HydraActions.RemoveAll(action => fNow >= action.fStartTime && action.Update(this, fNow));
		}

		/// <summary>
		/// Draws the win animation while animating, else the symbol's tile map, then the overlay
		/// animations. trans may be null.
		/// </summary>
		public virtual void Draw(RenderTransform trans)
		{
			if (!bIsSymbolVisible || !bRender)
			{
				return;
			}
			RenderTransform t = trans ?? pRenderTransform;
			if (pSprite_Controller != null)
			{
				RenderTransform faded = new RenderTransform();
				if (t != null)
				{
					faded.color = t.color.Clone();
					faded.globalScale = t.globalScale;
					faded.xScale = t.xScale;
					faded.yScale = t.yScale;
					faded.horizFlip = t.horizFlip;
					faded.vertFlip = t.vertFlip;
				}
				faded.color.a *= pSprite_Controller.GetFadeLevel();
				t = faded;
			}
			if (bAnimating && pList_AECompAnimations.Size() > 0)
			{
				foreach (PhantomSprite sprite in pList_AECompAnimations)
				{
					sprite.SetRenderTransform(t);
					sprite.Draw();
				}
			}
			else if (pAnimation != null)
			{
				pAnimation.DrawMid(midPosition.x, midPosition.y, pAnimation.GetCurrentFrame(), null, t);
			}
			foreach (PhantomSprite sprite in pList_OverlayAnimations)
			{
				sprite.Draw();
			}
		}
		#endregion

		#region Cloning
		/// <summary>
		/// A copy for a reel row. A cheap clone shares the animations with this symbol until it
		/// first animates; an expensive one gets its own at once.
		/// </summary>
		public HydraSymbol Clone(bool bExpensive)
		{
			HydraSymbol copy = GetNewInstaceOfSymbolForCloning();
			CopyInto_Cheap(copy);
			if (bExpensive)
			{
				CopyInto_Expensive(copy);
			}
			return copy;
		}

		/// <summary>
		/// A subclass returns an instance of its own type here.
		/// </summary>
		protected virtual HydraSymbol GetNewInstaceOfSymbolForCloning()
		{
			return new HydraSymbol(iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight);
		}

		/// <summary>
		/// Copies the state: pays, rank, behaviour flags, multipliers, sound, position.
		/// </summary>
		protected virtual void CopyInto_Cheap(HydraSymbol pNewSymbol)
		{
			pNewSymbol.iSymbolPays = iSymbolPays;
			pNewSymbol.iSymbolRank = iSymbolRank;
			pNewSymbol.bIsWild = bIsWild;
			pNewSymbol.bWildsCountAsThis = bWildsCountAsThis;
			pNewSymbol.bIsBonusSymbol = bIsBonusSymbol;
			pNewSymbol.bIsScatterSymbol = bIsScatterSymbol;
			pNewSymbol.bRender = bRender;
			pNewSymbol.bIsOverlay = bIsOverlay;
			pNewSymbol.bIsAdjustable = bIsAdjustable;
			pNewSymbol.iPaylineMultiplier = iPaylineMultiplier;
			pNewSymbol.bShowPaylineMultiplier = bShowPaylineMultiplier;
			pNewSymbol.iWildOnlyMultiplier = iWildOnlyMultiplier;
			pNewSymbol.bShowWildOnlyMultiplier = bShowWildOnlyMultiplier;
			pNewSymbol.bMultiplierIsAdditive = bMultiplierIsAdditive;
			pNewSymbol.pSample_Winning = pSample_Winning;
			pNewSymbol.pList_TallSymbolPieces = pList_TallSymbolPieces;
			pNewSymbol.pList_AECompAnimations = new PhantomArrayList<PhantomSprite>(pList_AECompAnimations);
			pNewSymbol.pList_AECompOffsets = new PhantomArrayList<PhantomPoint>(pList_AECompOffsets);
			pNewSymbol.bAnimationEnabled = bAnimationEnabled;
			pNewSymbol.fAnimationDuration = fAnimationDuration;
			pNewSymbol.bIsSymbolVisible = bIsSymbolVisible;
			pNewSymbol.pRenderTransform = pRenderTransform;
			pNewSymbol.midPosition = midPosition.Clone();
			pNewSymbol.bOwnsAnimations = false;
		}

		/// <summary>
		/// Gives the copy its own tile map and win animation sprites.
		/// </summary>
		protected virtual void CopyInto_Expensive(HydraSymbol newSymbol)
		{
			newSymbol.CloneAnimationsFrom(this);
		}

		/// <summary>
		/// Takes copies of source's tile map and win animation sprites (source may be this).
		/// </summary>
		protected void CloneAnimationsFrom(HydraSymbol source)
		{
			PhantomArrayList<PhantomSprite> sprites = new PhantomArrayList<PhantomSprite>();
			foreach (PhantomSprite sprite in source.pList_AECompAnimations)
			{
				AnimatingAEComposition aeComp = sprite.GetAEComp();
				sprites.Add(aeComp != null ? PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp.Clone() as AnimatingAEComposition, midPosition, 1f) : sprite);
			}
			pAnimation = source.pAnimation != null ? source.pAnimation.Clone() : null;
			pList_AECompAnimations = sprites;
			bOwnsAnimations = true;
		}
		#endregion
	}
}
