using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Base of the 2015 HD Original IP reel games: the HD celebrations (CONFIG_GraphicsMode), the
	/// celebration thresholds, the cheat of dragging a reel with the pointer and the testing
	/// helpers toggle.
	/// </summary>
	public abstract class OriginalIPSlotGame2015HD : OriginalIPSlotGame2014
	{
		public static bool CONFIG_ShowTestingHelpers = false;

		/// <summary>
		/// The reel being dragged by the cheat: [set, reel], -1 when none.
		/// </summary>
		protected int[] cheatReel = new int[] { -1, -1 };
		protected float fCheatLastYPos;
		protected bool bIsCheatingReels;
		protected bool bHaveHandledInputEvent;
		protected PhantomRect pRect_CheatSubregion = new PhantomRect(0f, 0f, 1f, 1f);
		protected PhantomSprite pSprite_IntroMusicController = new PhantomSprite();
		protected float fInitialAmbientFadeInTime = 500f;
		protected bool bShowTestingHelpers;

		public OriginalIPSlotGame2015HD() : base()
		{
		}

		public override void InitCelebrations()
		{
			pSlotCelebrationManager = new OriginalIPSlotCelebrations2015HD(m_bShowAsCash, CONFIG_GraphicsMode);
		}

		/// <summary>
		/// A win reaches level i at fThresholds[i] times the total bet.
		/// </summary>
		protected float[] GetCelebrationThresholds()
		{
			return new float[] { 0f, 1f, 2f, 5f, 10f, 25f, 50f, 100f, 250f, float.MaxValue };
		}

		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			pSprite_IntroMusicController.Update();
		}

		public virtual float GetTransitionIntoFreeSpinsFadeDuration()
		{
			return 500f;
		}

		protected virtual float GetTransitionOutOfBonusRoundDuration()
		{
			return 500f;
		}

		/// <summary>
		/// The reel cheat: pressing on a reel of an active set picks it, dragging moves it by whole
		/// symbols, releasing lets it land where it shows; the T key toggles the testing helpers.
		/// </summary>
		public override void HandleCheatInput()
		{
			base.HandleCheatInput();
			bHaveHandledInputEvent = false;
			PhantomPoint curMouse = PhantomUtil.GetCurrentMouseCoord();
			if (PhantomUtil.IsMouseButtonUp())
			{
				bIsCheatingReels = false;
			}
			if (PhantomUtil.IsMouseButtonDown() && m_eGameState == GameStates.PLACING_BETS)
			{
				fCheatLastYPos = curMouse.y;
				cheatReel[0] = -1;
				cheatReel[1] = -1;
				for (int i = 0; i < pListReelSets.Size() && cheatReel[0] < 0; i++)
				{
					if (!pListReelSets[i].GetIsActive())
					{
						continue;
					}
					for (int j = 0; j < pListReelSets[i].GetNumberOfReels(); j++)
					{
						if (pListReelSets[i].GetClipRectForReel(j).Contains(curMouse))
						{
							cheatReel[0] = i;
							cheatReel[1] = j;
							break;
						}
					}
				}
				bIsCheatingReels = cheatReel[0] >= 0;
			}
			if (bIsCheatingReels && PhantomUtil.IsMouseButtonBeingHeld())
			{
				HandleDraggingReels(curMouse);
			}
			if (PhantomUtil.GetKeyReleased() == (uint)KeyCode.T && CONFIG_ShowTestingHelpers)
			{
				ToggleTestingHelpers();
			}
		}

		/// <summary>
		/// Moves the picked reel by the symbols the pointer went past and keeps the shown position
		/// as its cheat stop.
		/// </summary>
		protected virtual void HandleDraggingReels(PhantomPoint mousePos)
		{
			HydraReelSet pSet = pListReelSets[cheatReel[0]];
			float fSymbolHeight = pSet.GetReel(cheatReel[1]).fSlotSymbolHeight;
			float fYDiff = mousePos.y - fCheatLastYPos;
			int iCheatAmount = fSymbolHeight > 0f ? (int)(fYDiff / fSymbolHeight) : 0;
			if (iCheatAmount != 0)
			{
				pSet.CheatShiftReel(cheatReel[1], -iCheatAmount, fCheatLastYPos);
				pSet.SetReelsToCheatCurrentReelPositions();
				fCheatLastYPos = mousePos.y;
				bHaveHandledInputEvent = true;
			}
		}

		protected void ToggleTestingHelpers()
		{
			bShowTestingHelpers = !bShowTestingHelpers;
		}
	}
}
