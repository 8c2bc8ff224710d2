/*
 * Fills a fixed set of leaderboard rows from the last tournament model, in one of three views: the
 * players around the local player, the leaders, or the prize payout table. Rows slide in or out
 * one after another through their Animators. Each row reports the end of its transition, and once
 * all rows have reported, the controller flips its in/out flag and runs the single stored
 * callback. While a move is running, new show or hide requests are ignored, which lets the screen
 * controller chain hide, state change and show.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class HSTournamentsPlayerItemController : HSAsyncRequestController
	{
		#region Public Fields

		public float m_ItemsMoveInterval = 0.2f;

		public Transform m_Container;

		#endregion

		#region Private Fields

		private HSTournamentModel m_LastTournamentData;

		/// <summary>
		/// Row order matters: index 0 is the top row of the list.
		/// </summary>
		public List<HSTournamentsPlayerItem> m_PlayerItems;

		public List<HSTournamentsPlayerItem> PlayerItems 
		{
			get{ return m_PlayerItems; }
		}

		/// <summary>
		/// Flips only after every row has finished a transition, so it tracks the last completed
		/// move and not the requested one.
		/// </summary>
		private bool m_IsItemsIn;

		private bool m_IsItemsMoving;
		public bool IsItemsMoving
		{
			get{ return m_IsItemsMoving; }
		}

		/// <summary>
		/// Set to the row count before any row starts moving, so the total stays right even if an
		/// early row ends before later rows are started.
		/// </summary>
		private int m_MovingCount;
		private EPlayerItemState m_PlayerItemState;
		public EPlayerItemState PlayerItemState
		{
			get{ return m_PlayerItemState; }
		}

		private Action m_Callback;

		#endregion

		#region Engine Callbacks

		/// <summary>
		/// Starts in the Current view and slides the rows in without a callback.
		/// </summary>
		protected override void Start()
		{
			// Set default state is Current
			m_PlayerItemState = EPlayerItemState.Current;

			UpdateToVisual ();

			ShowItems(null);
		}

		#endregion

		#region Private Methods

		#endregion

		#region Public Methods

		/// <summary>
		/// Does nothing while rows are moving or already shown, so in that case a_Callback is never
		/// run.
		/// </summary>
		public void ShowItems(Action a_Callback)
		{
			if(m_IsItemsMoving || m_IsItemsIn)
				return;

			m_IsItemsMoving = true;
			m_Callback = a_Callback;
			StartCoroutine (StartMoveItems (true));
		}

		/// <summary>
		/// Does nothing while rows are moving or already hidden, so in that case a_Callback is
		/// never run.
		/// </summary>
		public void HideItems(Action a_Callback)
		{
			if(m_IsItemsMoving || m_IsItemsIn == false)
				return;

			m_IsItemsMoving = true;
			m_Callback = a_Callback;
			StartCoroutine (StartMoveItems (false));
		}

		/// <summary>
		/// Only stores the model when a_UpdateToVisual is false; the rows change on the next
		/// UpdateToVisual, for example through ChangePlayerItemState.
		/// </summary>
		public void UpdateTournamentsData(HSTournamentModel a_TournamentModel, bool a_UpdateToVisual)
		{
			m_LastTournamentData = a_TournamentModel;

			if(a_UpdateToVisual)
				UpdateToVisual ();
		}

		public void ChangePlayerItemState(EPlayerItemState a_ItemsState)
		{
			// Update State
			m_PlayerItemState = a_ItemsState;

			UpdateToVisual ();
		}

		/// <summary>
		/// invalidDataCount counts the filled rows, and every row from that count to the end is
		/// reset to a blank row afterwards.
		/// </summary>
		private void UpdateToVisual()
		{
			int invalidDataCount = 0;
			
			if (m_LastTournamentData != null)
			{
				switch (m_PlayerItemState) 
				{
					case EPlayerItemState.Current:
						if(m_LastTournamentData.PlayerList != null)
						{
							bool isShowingPlayer = false;
							
							int arrayIdex = m_LastTournamentData.PlayerList.Count - 1;
							
							// Filling starts at the lowest row that has an entry. With 5 players
							// and 3 rows this is row 2; with 2 players it is row 1.
							int itemsArrayIndex = arrayIdex >= m_PlayerItems.Count ? m_PlayerItems.Count - 1 : arrayIdex;
														
							while (arrayIdex >= 0 && invalidDataCount < m_PlayerItems.Count)
							{
								// Walking the list from its end, rows start filling once the local
								// player is reached or the index drops below the row count. Once
								// set, the flag stays set. Example with 3 rows and 5 players: if
								// the local player is at index 4, rows 2, 1, 0 get entries 4, 3,
								// 2; if the local player is at index 1, entries 4 and 3 are
								// skipped and rows 2, 1, 0 get entries 2, 1, 0.
								isShowingPlayer = isShowingPlayer || (m_LastTournamentData.PlayerList[arrayIdex].PlayerId == HSClient.Instance.Player.ID || 
								                                      arrayIdex < m_PlayerItems.Count);

								if(isShowingPlayer)
								{
									var l_PlayerData = m_LastTournamentData.PlayerList[arrayIdex];
									var l_CrrItem = m_PlayerItems[itemsArrayIndex - invalidDataCount];

									// Players without a score show rank 0, no trophy, and the
									// opponent style.
									int rank = l_PlayerData.Score == 0 ? 0 : l_PlayerData.Position;
									long score = l_PlayerData.Score;
									var itemType =  l_PlayerData.PlayerId == HSClient.Instance.Player.ID && m_LastTournamentData.PlayerList[arrayIdex].Score > 0 ?
													ETournamentsPlayerItemType.Player :
													ETournamentsPlayerItemType.Opponent;
									// Positions 1 to 3 with a positive score are cast straight
									// into the trophy enum.
									var trophy =    l_PlayerData.Position < 4 && m_LastTournamentData.PlayerList[arrayIdex].Score > 0 ?
													(ETournamentsTrophy)l_PlayerData.Position :
													ETournamentsTrophy.None;

									l_CrrItem.UpdateItemData(rank, score, itemType, trophy);

									// Player id 0 is passed for players without a score, so the
									// fallback icon comes from that 0.
									m_PlayerItems [itemsArrayIndex - invalidDataCount].AssignPicture(
										HSClient.Instance.FacebookService,
										m_LastTournamentData.PlayerList[arrayIdex].Score > 0 ? l_PlayerData.PlayerId : 0,
										l_PlayerData.UserId,
										l_PlayerData.FirstName);

									++ invalidDataCount;
								}
								
								-- arrayIdex;
							}
						}
						break;
					case EPlayerItemState.Top:
						if (m_LastTournamentData.LeadersList != null)
						{
							invalidDataCount = 0;
							
							for (; invalidDataCount < m_PlayerItems.Count; invalidDataCount ++)
							{
								if (invalidDataCount >= m_LastTournamentData.LeadersList.Count)
									break;

								var l_PlayerData = m_LastTournamentData.LeadersList[invalidDataCount];
								var l_CrrItem = m_PlayerItems[invalidDataCount];

								// In this view the rank comes from the list order, not from the
								// stored position.
								int rank = l_PlayerData.Score == 0 ? 0 : invalidDataCount + 1;
								long score = l_PlayerData.Score;
								var itemType =  l_PlayerData.PlayerId == HSClient.Instance.Player.ID && l_PlayerData.Score > 0 ?
												ETournamentsPlayerItemType.Player :
												ETournamentsPlayerItemType.Opponent;
								// Leaders get a trophy offset by their index, which relies on the
								// enum holding enough values after Gold for every item.
								var trophy =    ETournamentsTrophy.Gold + invalidDataCount;

								l_CrrItem.UpdateItemData(rank, score, itemType, trophy);

								m_PlayerItems [invalidDataCount].AssignPicture(HSClient.Instance.FacebookService,
								                                               l_PlayerData.Score > 0 ? l_PlayerData.PlayerId : 0,
								                                               l_PlayerData.UserId,
								                                               l_PlayerData.FirstName);
							}
						}
						break;
					case EPlayerItemState.Payouts:
						invalidDataCount = 0;

						for (; invalidDataCount < m_PlayerItems.Count; invalidDataCount ++)
						{
							// Each row shows place i+1, the prize from the payout table (or 0
							// without one) and a trophy for the first four places.
							m_PlayerItems [invalidDataCount].UpdateItemData (invalidDataCount + 1,
							                                                (m_LastTournamentData.PayoutTableList != null ?
							                                                m_LastTournamentData.PayoutTableList [invalidDataCount] :
							                                                0),
							                                                ETournamentsPlayerItemType.Trophy, 
							                                                invalidDataCount < 4 ?
							                                                ETournamentsTrophy.Gold + invalidDataCount :
							                                                ETournamentsTrophy.None);
						}
						break;
				}
			}

			// Clears the rows that got no data, or all rows when no model is stored yet.
			for (int i = invalidDataCount; i < m_PlayerItems.Count; i ++)
			{
				m_PlayerItems [i].UpdateItemData (0, 0, ETournamentsPlayerItemType.Opponent, ETournamentsTrophy.None);
				m_PlayerItems [i].AssignPicture (null, 0, string.Empty, string.Empty);
			}
		}

		/// <summary>
		/// Sets the Animator flag on one row per step, waiting m_ItemsMoveInterval between rows, so
		/// rows move in a staggered cascade from the top.
		/// </summary>
		private IEnumerator StartMoveItems(bool a_showIt)
		{
			m_MovingCount = m_PlayerItems.Count;

			for (int i = 0; i < m_PlayerItems.Count; i ++)
			{
				Animator itemAnimContoller = m_PlayerItems[i].gameObject.GetComponent<Animator>();

				itemAnimContoller.SetBool("ItemVisible", a_showIt);
				m_PlayerItems[i].OnTransitionEndEvent += OnItemAnimEnd;

				yield return new WaitForSeconds(m_ItemsMoveInterval);
			}
		}

		/// <summary>
		/// Unsubscribes each row as it reports, so the next move can subscribe it again without a
		/// duplicate call.
		/// </summary>
		void OnItemAnimEnd(HSTournamentsPlayerItem a_Sender)
		{
			a_Sender.OnTransitionEndEvent -= OnItemAnimEnd;

			m_MovingCount --;
			if(m_MovingCount == 0)
			{
				m_IsItemsIn = !m_IsItemsIn;

				m_IsItemsMoving = false;

				if(m_Callback != null)
					m_Callback();
			}
		}


		#endregion
	}
}
