namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The frame of a Hydra reel game: the update that moves the spin along, the drawing layers
	/// (a renderer stand-in: sprites keep their state and draw nothing), the paycharts, the
	/// payline cycle and the music hooks.
	/// </summary>
	public abstract partial class HydraReelSlotGame
	{
		private WinningLineInfo m_pShownWinningLine;

		#region Frame
		/// <summary>
		/// Finishes loading, then every frame: the game objects, the spin's state, a pending
		/// CheckPayoutStatus, the cheats and the drawing layers.
		/// </summary>
		protected virtual void Update()
		{
			if (atlas != null)
			{
				atlas.Update();
			}
			if (!doneLoadingAssets)
			{
				return;
			}
			UpdateGame();
			UpdateGameState();
			if (m_bNeedToCheckPayoutStatus)
			{
				ProcessPayoutStatus();
			}
			if (CONFIG_IsCheatingEnabled)
			{
				HandleCheatInput();
			}
			RenderFrame();
		}

		private void UpdateGameState()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			switch (m_eGameState)
			{
				case GameStates.SPINNING_REELS:
					UpdateSpinningReelsState();
					break;
				case GameStates.SHOWING_PAYOUTS:
					if (bInstaSpinsEnabled)
					{
						AwardRemainingCredits();
					}
					if (IsCountupAndSpinCompleted())
					{
						SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.FINISHED_PAYOUT));
						AdvanceBonusQueue();
					}
					break;
				case GameStates.SHOWING_BONUS_TRIGGERED:
					if (fTime >= m_fStateEndTime)
					{
						m_eGameState = GameStates.DOING_BONUS;
						InitBonus();
					}
					break;
				case GameStates.DOING_BONUS:
					UpdateBonus();
					if (PhantomUtil.IsMouseButtonUp())
					{
						HandleBonusInput();
					}
					break;
				case GameStates.TRANSITION_OUT_OF_BONUS:
					if (fTime >= m_fStateEndTime)
					{
						EndBonusTask();
					}
					break;
				case GameStates.SHOWING_FREE_SPINS_TRIGGERED:
					if (fTime >= m_fStateEndTime)
					{
						ContinueFreeSpinsStart();
					}
					break;
				case GameStates.TRANSITION_OUT_OF_FREE_SPINS:
					if (fTime >= m_fStateEndTime)
					{
						EndFreeSpins();
					}
					break;
			}
		}

		/// <summary>
		/// The reel sets (reels and payline cycle), the celebrations, the paychart, the reel plates
		/// and the game's own objects and layers.
		/// </summary>
		public virtual void UpdateGame()
		{
			foreach (HydraReelSet pSet in pListReelSets)
			{
				pSet.Update();
			}
			if (pSlotCelebrationManager != null)
			{
				pSlotCelebrationManager.Update();
			}
			if (m_pPaychartObject != null)
			{
				m_pPaychartObject.Update();
			}
			if (pSlotChangeBetWarningInterface != null)
			{
				pSlotChangeBetWarningInterface.Update();
			}
			if (spriteReelPlate != null)
			{
				spriteReelPlate.Update();
			}
			if (spriteFreeSpinReelPlate != null)
			{
				spriteFreeSpinReelPlate.Update();
			}
			if (pSprite_BlackBox != null)
			{
				pSprite_BlackBox.Update();
			}
			UpdateGameObjects();
			UpdateGameLayers();
		}

		public virtual void UpdateGameObjects()
		{
		}

		public void UpdateGameLayers()
		{
			UpdateSymbolOverlayLayer();
			UpdateGameOverlayLayer();
		}

		public virtual void UpdateSymbolOverlayLayer()
		{
		}

		public virtual void UpdateGameOverlayLayer()
		{
		}

		/// <summary>
		/// The cheat window takes its input while cheats are on.
		/// </summary>
		public virtual void HandleCheatInput()
		{
			if (pCheatWindow != null)
			{
				pCheatWindow.Update();
			}
		}
		#endregion

		#region Drawing
		private void RenderFrame()
		{
			if (m_pPaychartObject != null && m_pPaychartObject.IsOpen())
			{
				if (CONFIG_ShouldRenderGameBehindPaycharts)
				{
					RenderGameLayers();
				}
				m_pPaychartObject.Draw();
				return;
			}
			if (m_eGameState == GameStates.DOING_BONUS)
			{
				RenderBonusRound();
			}
			else
			{
				RenderGameLayers();
			}
		}

		/// <summary>
		/// The layers bottom to top: reel plate, behind the symbols, the reel sets, over the
		/// symbols, paylines, reel frames, logo and banners, overlay, celebrations.
		/// </summary>
		public void RenderGameLayers()
		{
			RenderReelPlateLayer();
			RenderPreSymbolLayer();
			foreach (HydraReelSet pSet in pListReelSets)
			{
				pSet.Draw();
			}
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderReelFrameLayer();
			RenderGameLogoAndInfoBanners();
			RenderGameOverlay();
			if (pSlotCelebrationManager != null)
			{
				pSlotCelebrationManager.DrawMainAreaCelebrations();
				pSlotCelebrationManager.DrawWinMeterCelebrations();
			}
			if (pSlotChangeBetWarningInterface != null && pSlotChangeBetWarningInterface.IsActive())
			{
				pSlotChangeBetWarningInterface.Draw();
			}
		}

		/// <summary>
		/// What a running bonus draws; the base draws the game.
		/// </summary>
		public virtual void RenderBonusRound()
		{
			RenderGameLayers();
		}

		public virtual void RenderReelPlateLayer()
		{
			if (spriteReelPlate != null)
			{
				spriteReelPlate.Draw();
			}
			if (spriteFreeSpinReelPlate != null)
			{
				spriteFreeSpinReelPlate.Draw();
			}
		}

		public virtual void RenderPreSymbolLayer()
		{
		}

		public virtual void RenderSymbolOverlayLayer()
		{
		}

		public virtual void RenderPaylineLayer()
		{
			foreach (HydraReelSet pSet in pListReelSets)
			{
				pSet.DrawPaylines();
			}
		}

		public virtual void RenderPaylineOverlayLayer()
		{
		}

		public virtual void RenderReelFrameLayer()
		{
		}

		public virtual void RenderGameLogoAndInfoBanners()
		{
		}

		/// <summary>
		/// The base draws the black box; games draw their overlays after calling it.
		/// </summary>
		public virtual void RenderGameOverlay()
		{
			if (pSprite_BlackBox != null)
			{
				pSprite_BlackBox.Draw();
			}
		}
		#endregion

		#region Winning lines
		/// <summary>
		/// The active reel sets show their winning lines one after another, each for
		/// GetPaylineCycleInterval, from the first.
		/// </summary>
		public void StartPaylineCycling(int iStartIndex)
		{
			m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
			foreach (HydraReelSet pSet in pListReelSets)
			{
				if (pSet.GetIsActive() && pSet.pCurrentWinningLines.Size() > 0)
				{
					pSet.SetPaylinesToCycle(GetPaylineCycleInterval());
				}
			}
		}

		public virtual float GetPaylineCycleInterval()
		{
			return m_fPaylineCycleRate;
		}

		public void SetBasePaylineCycleRate(float fRate)
		{
			m_fPaylineCycleRate = fRate;
		}

		/// <summary>
		/// Moves the cycle on where a line's time is up.
		/// </summary>
		public void AdvanceWinningLines()
		{
			foreach (HydraReelSet pSet in pListReelSets)
			{
				if (pSet.GetIsActive())
				{
					pSet.UpdatePaylineCycle();
				}
			}
		}

		public bool HasShownAllWinningPaylines()
		{
			foreach (HydraReelSet pSet in pListReelSets)
			{
				if (pSet.GetIsActive() && !pSet.HasShownAllWinningPaylines())
				{
					return false;
				}
			}
			return true;
		}

		public void EndPaylineCycling()
		{
			foreach (HydraReelSet pSet in pListReelSets)
			{
				pSet.EndPaylineCycle(true);
			}
		}

		/// <summary>
		/// Drops every reel set's winning lines (which ends their cycles).
		/// </summary>
		public virtual void ClearWinningLines()
		{
			foreach (HydraReelSet pSet in pListReelSets)
			{
				pSet.ClearWinningLines();
			}
			m_pShownWinningLine = null;
		}

		/// <summary>
		/// SHOW_WINNING_LINE: a line is shown; a newly shown one (not the cycle coming round)
		/// plays its symbol's sound.
		/// </summary>
		protected virtual void HandleShowWinningLine(SlotEvent e)
		{
			SlotEventShowWinningLine showLine = e as SlotEventShowWinningLine;
			if (showLine == null || showLine.currentShowingIndex < 0 || showLine.currentShowingIndex >= showLine.winningLines.Size())
			{
				return;
			}
			m_pShownWinningLine = showLine.winningLines[showLine.currentShowingIndex];
			if (!showLine.bCycling)
			{
				PlayWinningSymbolSound();
			}
		}

		public virtual void PlayWinningSymbolSound()
		{
			HydraSymbol pSymbol = m_pShownWinningLine != null ? m_pShownWinningLine.GetWinningHydraSymbol() : null;
			if (pSymbol != null && pSymbol.GetWinningSound() != null && !bInstaSpinsEnabled)
			{
				pSymbol.GetWinningSound().Play();
			}
		}

		public virtual void HandleSpinStarted(SlotEvent e)
		{
		}
		#endregion

		#region Paycharts
		/// <summary>
		/// REQUEST_PAYGLASS_EXTERNAL (vetoed by OkToShowOrChangePaychart): opens the paychart,
		/// then SHOW_PAYCHARTS.
		/// </summary>
		private void HandlePayglassRequest(SlotEvent e)
		{
			if (m_pPaychartObject != null && !m_pPaychartObject.IsOpen())
			{
				m_pPaychartObject.Open();
			}
			HandleOpenPaycharts();
			HandleShowPaycharts(e);
			SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.SHOW_PAYCHARTS));
		}

		private void HandlePayglassNextPage(SlotEvent e)
		{
			if (m_pPaychartObject == null || !m_pPaychartObject.IsOpen())
			{
				return;
			}
			m_pPaychartObject.NextPage();
			HandleNextPaychart(e);
		}

		private void HandlePayglassPreviousPage(SlotEvent e)
		{
			if (m_pPaychartObject == null || !m_pPaychartObject.IsOpen())
			{
				return;
			}
			m_pPaychartObject.PreviousPage();
			HandlePreviousPaychart(e);
		}

		/// <summary>
		/// Closes the paychart, then CLOSE_PAYCHARTS.
		/// </summary>
		private void HandlePayglassReturnToGame(SlotEvent e)
		{
			if (m_pPaychartObject == null || !m_pPaychartObject.IsOpen())
			{
				return;
			}
			m_pPaychartObject.Close();
			HandleReturnToGamePaychart(e);
			HandleClosePaycharts(e);
			SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.CLOSE_PAYCHARTS));
		}

		public virtual void HandleOpenPaycharts()
		{
		}

		public virtual void HandleShowPaycharts(SlotEvent e)
		{
		}

		public virtual void HandleNextPaychart(SlotEvent e)
		{
		}

		public virtual void HandlePreviousPaychart(SlotEvent e)
		{
		}

		public virtual void HandleReturnToGamePaychart(SlotEvent e)
		{
		}

		public virtual void HandleClosePaycharts(SlotEvent e)
		{
		}
		#endregion

		#region Music
		public virtual PhantomSample GetIntroMusic()
		{
			return null;
		}

		public virtual PhantomSample GetStoryboardMusicSample()
		{
			return null;
		}

		public virtual PhantomSample GetAmbientStoryboardMusicSample()
		{
			return null;
		}

		/// <summary>
		/// Loops the storyboard music, fading it in.
		/// </summary>
		public virtual void StartStoryboardMusic(float fFadeInTime)
		{
			PhantomSample pMusic = GetStoryboardMusicSample();
			if (pMusic != null && !pMusic.IsPlaying())
			{
				pMusic.Loop();
				pMusic.SetFadeIn(fFadeInTime);
			}
		}

		public virtual void StopStoryboardMusic(float fFadeOutTime)
		{
			PhantomSample pMusic = GetStoryboardMusicSample();
			if (pMusic != null && pMusic.IsPlaying())
			{
				pMusic.SetFadeOut(fFadeOutTime);
			}
		}

		protected virtual void StartAmbientAndStoryboardMusic(float fFadeInTime)
		{
			PhantomSample pAmbient = GetAmbientStoryboardMusicSample();
			if (pAmbient != null && !pAmbient.IsPlaying())
			{
				pAmbient.Loop();
				pAmbient.SetFadeIn(fFadeInTime);
			}
			StartStoryboardMusic(fFadeInTime);
		}

		public void StopAmbientAndStoryboardMusic(float fFadeOutTime)
		{
			PhantomSample pAmbient = GetAmbientStoryboardMusicSample();
			if (pAmbient != null && pAmbient.IsPlaying())
			{
				pAmbient.SetFadeOut(fFadeOutTime);
			}
			StopStoryboardMusic(fFadeOutTime);
		}

		protected virtual void StopAllAmbientSounds()
		{
			PhantomSample pAmbient = GetAmbientStoryboardMusicSample();
			if (pAmbient != null)
			{
				pAmbient.Stop();
			}
			PhantomSample pMusic = GetStoryboardMusicSample();
			if (pMusic != null)
			{
				pMusic.Stop();
			}
		}

		/// <summary>
		/// The game's saved progress is dropped (the player accepted the bet-change warning); the base
		/// keeps none.
		/// </summary>
		public virtual void ResetSavedData()
		{
		}
		#endregion
	}
}
