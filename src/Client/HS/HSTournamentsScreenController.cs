/*
 * Runs the tournament panel. It listens for tournament data and leave or reload events, pushes
 * each model to the animator flags, the countdown timer, the prize counter, the position and
 * player-count texts, and the leaderboard rows. The three view toggles switch views in a fixed
 * order: the toggles are disabled, the rows hide, OnHide changes the view and shows the rows, and
 * OnShow turns the toggles back on. When new data arrives while rows are moving, redrawing is put
 * off until OnShow.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class HSTournamentsScreenController : HSMonoBehaviour
	{
		#region Objects/Components

		public Text m_InfoText;
		public Text m_PositionText;
		public float m_OpenAtLaunchScreenScale;
		[Space(10), Header("Toggle"), Space(0)]
		public Toggle m_CurrentPlayerToggle;
		public Toggle m_TopPlayerToggle;
		public Toggle m_PrizePayoutToggle;
		[Space(10), Header("Controller"), Space(0)]
		public HSTournamentsPlayerItemController m_PlayerItemController;
		public HSTournamentsTimerController m_CountDownTimerController;
		public HSTournamentsPayoutController m_PayoutController;
		[Space(10), Header("Animator"), Space(0)]
		public Animator m_TournamentPanelAnimator;
		public Animator m_ContentPanelAnimator;

		#endregion

		#region Private Fields

		/// <summary>
		/// Whether the content panel is open; each ClickToggle flips it.
		/// </summary>
		private bool mTogglePanelIn;

		private EPlayerItemState m_NextState;
		/// <summary>
		/// Set when data arrived during a row move, so OnShow redraws the rows with the stored
		/// model.
		/// </summary>
		private bool m_UpdatePlayerItemDataAfterMove;

		#endregion

		#region Engine Callbacks

		/// <summary>
		/// Start
		/// </summary>
		public void Start()
		{
			// Leave the player room or exit the app will destroy this panel immediatelly
			Client.Add<HSReloadGameEvent>(OnReloadClientEvent,uint.MaxValue);
			Client.Add<HSPlayerLeaveSlotEvent>(OnPlayerLeaveSlotEvent,uint.MaxValue);

            // Listen for tournament data
            this.Client.Add<IHSTournamentData>(HandleTournamentResponse, uint.MaxValue);
            
			// Get current tournament data
            if(this.Client.Tournament != null && this.Client.Tournament.Id != -1)
			{
                // Uses the tournament the client already holds, when one exists and its id is not
                // -1.
                UpdateTournamentData(this.Client.Tournament);
            }

			// Opens the panel at launch on wide screens: a 16:9 screen gives 1.78, so it opens
			// when m_OpenAtLaunchScreenScale is below that.
			if((float)Screen.width / Screen.height > m_OpenAtLaunchScreenScale)
			{
				ClickToggle();
			}
		}
		
		/// <summary>
		/// Hides the panel before destroying it, for the case where the player leaves the slot.
		/// </summary>
		private void OnPlayerLeaveSlotEvent(HSPlayerLeaveSlotEvent aEvent)
		{
			gameObject.SetActive (false);
			DestoryGameObject();
		}
		
		private void OnReloadClientEvent(HSReloadGameEvent aEvent)
		{
			gameObject.SetActive (false);
			DestoryGameObject();
		}
		
		public void OnDestroy()
		{
			// Removes the same three handlers that Start added.
			Client.Remove<HSReloadGameEvent>(OnReloadClientEvent);
			Client.Remove<HSPlayerLeaveSlotEvent>(OnPlayerLeaveSlotEvent);

            // Unlisten for tournament data
            Client.Remove<IHSTournamentData>(HandleTournamentResponse);
        }
		
		#endregion
		
		#region Private Methods

        protected virtual void HandleTournamentResponse(IHSTournamentData request)
        {
			if (request != null && request.Tournament != null)
			{
				UpdateTournamentData(request.Tournament);
			}
		}
		
		/// <summary>
		/// Models from Start and from the data handler both come through here. A model with id 0 or
		/// less still updates the timer, prize and texts, but not the rows.
		/// </summary>
		private void UpdateTournamentData(HSTournamentModel aTournament)
		{
			if (aTournament == null)
			{
				return;
			}

            SetAnimatorParameter(aTournament);
            HSAnalyticsEvent.UpdateTournamentData(aTournament);
            SetCountdownTime(aTournament);
            SetPlayerPosition(aTournament);

            // Example: 250000 prize credits make the counter run up to 2500.
            m_PayoutController.SetPayout(aTournament.PrizeCredits / 100, true);

            if (aTournament.Id > 0)
            {
                m_PlayerItemController.UpdateTournamentsData(aTournament, !m_PlayerItemController.IsItemsMoving);
				// When rows were moving, the data has only been stored, and this flag lets OnShow
				// draw it later.
				m_UpdatePlayerItemDataAfterMove = m_PlayerItemController.IsItemsMoving;
            }

            InfoText = aTournament.PlayerCount;
        }

        /// <summary>
        /// With no running tournament (id -1), the position comes from the last winning tournament
        /// when it scored; otherwise it shows 0.
        /// </summary>
        private void SetPlayerPosition(HSTournamentModel aTournamentData)
        {
            if(aTournamentData.Id != -1)
            {
                if (aTournamentData.GetPlayerById(this.Client.Player.ID).Score == 0)
                {
                    PositionText = 0;
                }
                else
                {
                    PositionText = aTournamentData.GetPlayerById(this.Client.Player.ID).Position;
                }
            }
            else if(this.Client.WinningTournament != null && this.Client.WinningTournament.Score > 0)
            {
                PositionText = this.Client.WinningTournament.Position;
            }
            else
            {
                PositionText = 0;
            }
        }

        private void SetAnimatorParameter(HSTournamentModel aTournamentData)
        {
            m_TournamentPanelAnimator.SetBool("IsCompleted", aTournamentData.Completed);
            m_TournamentPanelAnimator.SetInteger("TournamentID", aTournamentData.Id);

            m_TournamentPanelAnimator.SetInteger("SecondRemaining", aTournamentData.SecondRemaining);
            m_TournamentPanelAnimator.SetInteger("NextStart", aTournamentData.NextStarts);
        }

        /// <summary>
        /// Counts down to the next start when one is set, else to the end of the current
        /// tournament.
        /// </summary>
        private void SetCountdownTime(HSTournamentModel aTournamentData)
        {
            if (aTournamentData.NextStarts > 0)
            {
                m_CountDownTimerController.SetTime(aTournamentData.NextStarts);
            }
            else
            {
                m_CountDownTimerController.SetTime(aTournamentData.SecondRemaining);
            }
        }

		#endregion

		#region Public Fields

		public int InfoText
		{
			set
			{
				// 12 gives "12 PLAYERS"; 1 and 0 give "1 PLAYER" and "0 PLAYER".
				m_InfoText.text = (value > 1) ? value.ToString("##0 ' PLAYERS'") : value.ToString("##0 ' PLAYER'");
			}
		}
		
		public int PositionText
		{
			set
			{
				// 5 gives "#5" and 0 gives "#0".
				m_PositionText.text = value.ToString("'#'##0");
			}
		}

		// Toggle
		public void ClickToggle()
		{
			mTogglePanelIn = !mTogglePanelIn;

			// Update animator status
			m_ContentPanelAnimator.SetBool("IsPanelIn", mTogglePanelIn);
		}

		// State Button Click
		private bool ChangePlayerItemState(EPlayerItemState a_NextState)
		{
			// Picking the view already shown does nothing and returns false, so the click handlers
			// skip their own changes.
			if (m_PlayerItemController.PlayerItemState == a_NextState)
				return false;

			// Disable all toggle
			SetToggleActiveState(false);

			// Hide items
			m_NextState = a_NextState;
			m_PlayerItemController.HideItems(OnHide);

			return true;
		}
			
		public void ClickCurrent()
		{
			if(ChangePlayerItemState(EPlayerItemState.Current))
			{
				// Current and Top set different sorting orders on the canvas of the top-player
				// toggle.
				m_TopPlayerToggle.graphic.canvas.sortingOrder = 10;
			}
		}

		public void ClickTopPlayer()
		{
			if(ChangePlayerItemState(EPlayerItemState.Top))
			{
				m_TopPlayerToggle.graphic.canvas.sortingOrder = 12;
			}
		}

		public void ClickPrizePayouts()
		{
            ChangePlayerItemState(EPlayerItemState.Payouts);
		}

		// On Item Container Panel Hide Done
		public void OnHide()
		{
			// Change state on hide
			m_PlayerItemController.ChangePlayerItemState (m_NextState);

			// Show items
			m_PlayerItemController.ShowItems(OnShow);
		}

		/// <summary>
		/// Runs after the rows have slid back in. It redraws the rows if data came during the move,
		/// then turns the toggles back on.
		/// </summary>
		public void OnShow()
		{
			if(m_UpdatePlayerItemDataAfterMove)
			{
				// Change state on hide (we need to update the item visual after it move out)
				m_PlayerItemController.ChangePlayerItemState (m_NextState);

				m_UpdatePlayerItemDataAfterMove = false;
			}

			// Enable all toggle
			SetToggleActiveState (true);
		}

		/// <summary>
		/// Sets all three view toggles to the same state, so no view can be picked while rows are
		/// moving.
		/// </summary>
		public void SetToggleActiveState(bool a_interactable)
		{
			m_CurrentPlayerToggle.interactable = a_interactable;
			m_TopPlayerToggle.interactable = a_interactable;
			m_PrizePayoutToggle.interactable = a_interactable;
		}

		#endregion
	}
}
