namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Base of the 2014 Original IP reel games: the shared Original IP sounds (assetMap_OIPBase),
	/// the in-game dashboard (when CONFIG_UsingInGameDashboard is set), symbol ranks, the lever
	/// sound of a paid spin and the Original IP celebrations.
	/// </summary>
	public abstract class OriginalIPSlotGame2014 : HydraReelSlotGame
	{
		public OriginalIPBaseAssetMap assetMap_OIPBase;
		public HydraDashboard pDashboard;
		/// <summary>
		/// The rank InitSymbolRanks gives each symbol ID.
		/// </summary>
		protected int[] iSymbolRank = new int[PhantomMathModel.MAX_SYMBOL_COUNT];
		protected PhantomSample m_pSampleLeverPull;
		/// <summary>
		/// Test switches: play every spin on the free-spin reels, or never trigger a feature.
		/// </summary>
		protected bool bTestFreeSpins = false;
		protected bool bTestBaseGameOnly = false;

		public OriginalIPSlotGame2014() : base()
		{
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			assetMap_OIPBase = new OriginalIPBaseAssetMap(atlas);
			assetMapManager.Add(assetMap_OIPBase);
		}

		public override void InitButtons()
		{
			base.InitButtons();
			InitDashboard();
		}

		/// <summary>
		/// The game activates its dashboard art here after calling the base.
		/// </summary>
		protected virtual void InitDashboard()
		{
			pDashboard = new HydraDashboard();
		}

		public override void InitCelebrations()
		{
			pSlotCelebrationManager = new OriginalIPSlotCelebrations2014(m_bShowAsCash);
		}

		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			if (pDashboard != null && CONFIG_UsingInGameDashboard)
			{
				pDashboard.Update();
			}
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			if (pDashboard != null && CONFIG_UsingInGameDashboard)
			{
				pDashboard.Draw();
			}
		}

		/// <summary>
		/// A paid spin pulls the lever.
		/// </summary>
		public override void HandleSpinStarted(SlotEvent e)
		{
			base.HandleSpinStarted(e);
			SlotEventSpinStarted spinStarted = e as SlotEventSpinStarted;
			if (m_pSampleLeverPull != null && spinStarted != null && !spinStarted.bFreeSpin && !bInstaSpinsEnabled)
			{
				m_pSampleLeverPull.Play();
			}
		}

		public override void OnDestroy()
		{
			if (pDashboard != null)
			{
				pDashboard.RemoveSlotEventListeners();
			}
			base.OnDestroy();
		}

		protected void FadeOutAmbientStoryBoardMusic(int iDuration)
		{
			PhantomSample pAmbient = GetAmbientStoryboardMusicSample();
			if (pAmbient != null && pAmbient.IsPlaying())
			{
				pAmbient.SetFadeOut(iDuration);
			}
		}

		protected void FadeInAmbientStoryBoardMusic(int iDuration)
		{
			PhantomSample pAmbient = GetAmbientStoryboardMusicSample();
			if (pAmbient != null)
			{
				if (!pAmbient.IsPlaying())
				{
					pAmbient.Loop();
				}
				pAmbient.SetFadeIn(iDuration);
			}
		}
	}
}
