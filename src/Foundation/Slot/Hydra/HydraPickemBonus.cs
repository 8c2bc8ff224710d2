namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The pick'em bonus round: the states of HydraPickemBonusEnums, timed by the media
	/// controller. Each Play* call returns how long its presentation takes (milliseconds); the
	/// next state starts when that time has passed. In STATE_WAIT_FOR_PICK the palette's buttons
	/// not picked yet take taps; a tap's event ID is the pick. After a pick the controller's
	/// ShouldPickAgain decides between another pick (while unpicked buttons remain) and showing
	/// the unpicked items, the outro and the pay-out, after which the round is finished
	/// (STATE_LIMBO). UpdateBonus advances the round; Update and Draw pass through to the controller.
	/// </summary>
	public class HydraPickemBonus
	{
		IPickemBonusMediaController pMediaController;
		HydraPhantomButtonPalette pPalette;
		System.Collections.Generic.List<int> pList_PickedIDs = new System.Collections.Generic.List<int>();
		int iState = HydraPickemBonusEnums.STATE_INITIAL;
		int iLastPickedID = -1;
		float fStateEndTime = 0f;

		public HydraPickemBonus(IPickemBonusMediaController mediaController, HydraPhantomButtonPalette palette)
		{
			pMediaController = mediaController;
			pPalette = palette;
			pPalette.SetAllButtonsEnabled(false);
		}

		public int GetState()
		{
			return iState;
		}

		public bool IsFinished()
		{
			return iState == HydraPickemBonusEnums.STATE_LIMBO;
		}

		/// <summary>
		/// The picks made so far, in order.
		/// </summary>
		public System.Collections.Generic.List<int> GetPickedIDs()
		{
			return new System.Collections.Generic.List<int>(pList_PickedIDs);
		}

		/// <summary>
		/// Back to STATE_INITIAL with no picks; the controller's graphics are reset.
		/// </summary>
		public void ResetState()
		{
			iState = HydraPickemBonusEnums.STATE_INITIAL;
			iLastPickedID = -1;
			pList_PickedIDs.Clear();
			pPalette.SetAllButtonsEnabled(false);
			pMediaController.ResetGFX();
		}

		public void UpdateBonus()
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();
			switch (iState)
			{
				case HydraPickemBonusEnums.STATE_INITIAL:
					Enter(HydraPickemBonusEnums.STATE_PLAY_INTRO, fNow, pMediaController.PlayIntro(fNow));
					break;
				case HydraPickemBonusEnums.STATE_PLAY_INTRO:
					if (fNow >= fStateEndTime)
						Enter(HydraPickemBonusEnums.STATE_ACTIVATE_BUTTONS, fNow, pMediaController.PlayActivateButtons(fNow));
					break;
				case HydraPickemBonusEnums.STATE_ACTIVATE_BUTTONS:
					if (fNow >= fStateEndTime)
					{
						for (int i = 0; i < pPalette.GetNumberOfButtons(); i++)
						{
							int iID = pPalette.GetButton(i).GetEventID();
							pPalette.SetButtonEnabled(iID, !pList_PickedIDs.Contains(iID));
						}
						Enter(HydraPickemBonusEnums.STATE_WAIT_FOR_PICK, fNow, 0f);
					}
					break;
				case HydraPickemBonusEnums.STATE_WAIT_FOR_PICK:
					pPalette.Update();
					int iPicked = pPalette.GetClickedButtonID();
					if (iPicked >= 0)
					{
						pPalette.SetAllButtonsEnabled(false);
						iLastPickedID = iPicked;
						pList_PickedIDs.Add(iPicked);
						Enter(HydraPickemBonusEnums.STATE_SHOW_PICKED, fNow, pMediaController.PlayShowPicked(fNow, iPicked));
					}
					break;
				case HydraPickemBonusEnums.STATE_SHOW_PICKED:
					if (fNow >= fStateEndTime)
					{
						if (pMediaController.ShouldPickAgain(iLastPickedID) && pList_PickedIDs.Count < pPalette.GetNumberOfButtons())
							Enter(HydraPickemBonusEnums.STATE_ACTIVATE_BUTTONS, fNow, pMediaController.PlayActivateButtons(fNow));
						else
							Enter(HydraPickemBonusEnums.STATE_SHOW_GREY, fNow, pMediaController.PlayShowUnpicked(fNow));
					}
					break;
				case HydraPickemBonusEnums.STATE_SHOW_GREY:
					if (fNow >= fStateEndTime)
						Enter(HydraPickemBonusEnums.STATE_PLAY_OUTRO, fNow, pMediaController.PlayOutro(fNow));
					break;
				case HydraPickemBonusEnums.STATE_PLAY_OUTRO:
					if (fNow >= fStateEndTime)
						Enter(HydraPickemBonusEnums.STATE_PAY_AND_LEAVE, fNow, pMediaController.PlayPayAndLeave(fNow));
					break;
				case HydraPickemBonusEnums.STATE_PAY_AND_LEAVE:
					if (fNow >= fStateEndTime)
					{
						pMediaController.DeInit();
						iState = HydraPickemBonusEnums.STATE_LIMBO;
					}
					break;
			}
		}

		void Enter(int iNewState, float fNow, float fDuration)
		{
			iState = iNewState;
			fStateEndTime = fNow + (fDuration > 0f ? fDuration : 0f);
		}

		public void Update()
		{
			pMediaController.Update();
		}

		public void Draw()
		{
			pMediaController.Draw();
			pPalette.Draw();
		}
	}
}
