/*
 * Extends the track minigame bubble to one track split into several boards of PrizesPerBoard
 * checkpoints each, where the board a checkpoint belongs to is checkpoint / PrizesPerBoard.
 * currentBoard holds the board on screen: Start sets it from the checkpoint and ChangeBoard moves
 * it. SetActiveBoard shows that board and its arrows, and the reward and grand prize texts are
 * revealed only for it, while other boards show "?". The grand prize value and the share instead
 * use the board just completed, one before the checkpoint's board, wrapping to the last board.
 * Every board's grand prize is the last reward in its slice of RewardData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSMultipleTrackMinigameController : HSTrackMinigameFeatureBubbleController
	{
		[SerializeField]
		public UnityEvent OnActiveBoardSet;

		[SerializeField]
		public IntEvent OnBoardCompletedUpdated;

		/// <summary>
		/// One event per board, indexed by board number; each entry receives that board's last
		/// reward, with the grand prize balance added only for the completed board.
		/// </summary>
		[SerializeField]
		public LongEvent[] OnMultipleGrandPrizeBalanceUpdated;

		/// <summary>
		/// One text event per board, indexed by board number; only the entry for the board on
		/// screen receives a formatted amount.
		/// </summary>
		[SerializeField]
		public StringEvent[] OnMultipleGrandPrizeBalanceTextUpdated;

		/// <summary>
		/// Number of checkpoints on each board; board b owns RewardData indexes b*PrizesPerBoard
		/// through b*PrizesPerBoard + PrizesPerBoard - 1.
		/// </summary>
		[SerializeField]
		private int PrizesPerBoard = 6;

		[SerializeField]
		private int numBoards = 4;

		[SerializeField]
		private List<GameObject> boards;

		[SerializeField]
		private List<GameObject> boardCharacters;

		[SerializeField]
		private Button leftArrow;

		[SerializeField]
		private Button rightArrow;

		/// <summary>
		/// Index of the board currently shown; the reward labels and grand prize texts are revealed
		/// only for this board.
		/// </summary>
		private int currentBoard;

		protected override void Start()
		{
			if (Minigame != null)
			{
				// currentBoard is set before base.Start, so anything the base start-up triggers
				// that reads it already sees the checkpoint's board.
				currentBoard = GetCurrentBoardIndex(Minigame.CurrentCheckpoint);
			}

			base.Start();

			// Only the current board's character stays active; the others are hidden here and are
			// not turned back on anywhere in this class.
			if (boardCharacters != null)
			{
				for (int i = 0; i < boardCharacters.Count; i++)
				{
					if (i != currentBoard)
					{
						boardCharacters[i].SetActive(false);
					}
				}
			}

			SetActiveBoard(currentBoard);
		}

		/// <summary>
		/// Integer division maps a checkpoint to its board; with 6 prizes per board, checkpoints 0
		/// to 5 give board 0 and checkpoint 13 gives board 2.
		/// </summary>
		public int GetCurrentBoardIndex(int checkpoint)
		{
			return checkpoint / PrizesPerBoard;
		}

		/// <summary>
		/// direction is added to currentBoard as given, so -1 and +1 step one board, and larger
		/// values jump several before the range checks below.
		/// </summary>
		public void ChangeBoard(int direction)
		{
			if (boards == null)
			{
				return;
			}

			currentBoard = currentBoard + direction;
			// Stepping back from board 0 wraps to the last board, as the completed board does in
			// InvokeGrandPrizeBalanceUpdated (the grand payout popup steps back to the completed
			// board); stepping past the last board leaves it in place.
			if (currentBoard < 0)
			{
				currentBoard = numBoards - 1;
			}
			else if (currentBoard >= boards.Count - 1)
			{
				currentBoard = boards.Count - 1;
			}

			SetActiveBoard(currentBoard);
		}
		
		/// <summary>
		/// A boardID of -1 or a missing board list changes nothing and raises no OnActiveBoardSet.
		/// </summary>
		private void SetActiveBoard(int boardID)
		{
			if (boardID != -1 && boards != null)
			{
				for (int i = 0; i < boards.Count; i++)
				{
					if (i == boardID)
					{
						boards[i].SetActive(true);
					}
					else
					{
						boards[i].SetActive(false);
					}
				}

				if (leftArrow != null && rightArrow != null)
				{
					// The arrows follow the position: board 0 hides the left arrow, the last board
					// hides the right one, and any board in between shows both.
					if (boardID == 0)
					{
						leftArrow.gameObject.SetActive(false);
						rightArrow.gameObject.SetActive(true);
					}
					else if(boardID >= boards.Count - 1)
					{
						leftArrow.gameObject.SetActive(true);
						rightArrow.gameObject.SetActive(false);
					}
					else
					{
						leftArrow.gameObject.SetActive(true);
						rightArrow.gameObject.SetActive(true);
					}
				}

				OnActiveBoardSet.Invoke();
			}
		}

		/// <summary>
		/// Same as the base version, except that only labels on the board on screen show amounts;
		/// every other label shows "?".
		/// </summary>
		public override void SetRewardData()
		{
			if (Minigame.RewardData == null)
			{
				return;
			}

			int rewardsCount = Minigame.RewardData.Count;
			int rewardStringsCount = rewardStrings.Count;

			int boardIndex = 0;

			for (int i = 0; i < rewardsCount; i++)
			{
				if (rewardStringsCount > i && rewardStrings[i] != null)
				{
					// With 6 prizes per board, label 7 belongs to board 1 and is filled only while
					// currentBoard is 1.
					boardIndex = i / PrizesPerBoard;
					if (boardIndex == currentBoard)
					{
						rewardStrings[i].text = string.Format(payoutFormat, Minigame.RewardData[i] / 100);
					}
					else
					{
						rewardStrings[i].text = "?";
					}
				}
			}
		}

		public void ResetGrandPrizeBalance()
		{
			Minigame.GrandPrizeBalance = 0;
		}

		public void InvokeBoardCompletedUpdated()
		{
			// Reports the board before the checkpoint's board; unlike the grand prize methods
			// there is no wrap, so a checkpoint on board 0 sends -1.
			OnBoardCompletedUpdated.Invoke(GetCurrentBoardIndex(Minigame.CurrentCheckpoint) - 1);
		}
		
		public override void InvokeGrandPrizeBalanceUpdated()
		{
			// The completed board is the one before the checkpoint's board; a result of -1 wraps
			// to numBoards - 1, so with 4 boards and checkpoint 3 this gives board 3.
			int boardIndex = GetCurrentBoardIndex(Minigame.CurrentCheckpoint) - 1;
			if (boardIndex < 0)
			{
				boardIndex = numBoards - 1;
			}

			for (int i = 0; i < OnMultipleGrandPrizeBalanceUpdated.Length; i++)
			{
				if (i == boardIndex)
				{
					// Board i's grand prize is its last reward, at index i*PrizesPerBoard +
					// PrizesPerBoard - 1; for board 1 with 6 prizes, this is RewardData[11].
					OnMultipleGrandPrizeBalanceUpdated[i].Invoke(Minigame.RewardData[(i * PrizesPerBoard) + PrizesPerBoard - 1] + Minigame.GrandPrizeBalance);
				}
				else
				{
					OnMultipleGrandPrizeBalanceUpdated[i].Invoke(Minigame.RewardData[(i * PrizesPerBoard) + PrizesPerBoard - 1]);
				}
			}

			OnGrandPrizeBalanceUpdated.Invoke(Minigame.RewardData[(boardIndex * PrizesPerBoard) + PrizesPerBoard - 1] + Minigame.GrandPrizeBalance);
		}

		public override void InvokeGrandPrizeBalanceTextUpdated()
		{
			for (int i = 0; i < OnMultipleGrandPrizeBalanceTextUpdated.Length; i++)
			{
				// Unlike the numeric update, the text follows the board on screen, not the
				// completed board, and the grand prize balance is added to it.
				if (i == currentBoard)
				{
					OnMultipleGrandPrizeBalanceTextUpdated[i].Invoke(string.Format(payoutFormat, ((Minigame.RewardData[(i * PrizesPerBoard) + PrizesPerBoard - 1] + Minigame.GrandPrizeBalance) / 100)));
				}
				else
				{
					OnMultipleGrandPrizeBalanceTextUpdated[i].Invoke("?");
				}
			}

			// The single text event also uses currentBoard, so it always matches the one per-board
			// text that is not "?".
			OnGrandPrizeBalanceTextUpdated.Invoke(string.Format(payoutFormat, ((Minigame.RewardData[(currentBoard * PrizesPerBoard) + PrizesPerBoard - 1] + Minigame.GrandPrizeBalance) / 100)));
		}

		/// <summary>
		/// Compares the board of the snapshot taken before the update with the board of the live
		/// model, so it fires only when the update moved the checkpoint onto a later board.
		/// </summary>
		public void InvokeIfBoardsCompletedIncreased()
		{
			if (GetCurrentBoardIndex(currMinigameModel.CurrentCheckpoint) < GetCurrentBoardIndex(Minigame.CurrentCheckpoint))
			{
				InvokeBoardCompletedUpdated();
			}
		}

		public override void ShareMinigameGrandPayout()
		{
			HSPlayerModel playerModel = this.Client.Player as HSPlayerModel;
			
			if (playerModel != null)
			{
				// The wrap matches InvokeGrandPrizeBalanceUpdated, so the amount shared and the
				// share texts belong to the same completed board.
				int boardIndex = GetCurrentBoardIndex(Minigame.CurrentCheckpoint) - 1;
				if (boardIndex < 0)
				{
					boardIndex = numBoards - 1;
				}

				string payoutAmount = string.Format("{0:#,###0}", ((Minigame.RewardData[(boardIndex * PrizesPerBoard) + PrizesPerBoard - 1] + Minigame.GrandPrizeBalance) / 100));
				// ShareReplacements is indexed by board here, whereas the base class indexes it by
				// checkpoint, so this list needs at least one entry per board.
				HSFacebookShareDataList replacementStrings = new HSFacebookShareDataList(ShareReplacements[boardIndex]);
				replacementStrings.shareData.Add(new HSFacebookShareData("~FIRST_NAME~", this.Client.HSPlayer.FirstName));
				// ~DESCRIPTION1~ takes the list's string form as it is at this point: after
				// ~FIRST_NAME~ has been added, before the amount and short name.
				replacementStrings.shareData.Add(new HSFacebookShareData("~DESCRIPTION1~", replacementStrings.ToString()));
				replacementStrings.shareData.Add(new HSFacebookShareData("~WIN_AMT~", payoutAmount));
				replacementStrings.shareData.Add(new HSFacebookShareData("~SHORT_NAME~", Minigame.ShortName));
				
				string description = this.Client.ShareData.MiniGame.GrandPrize.Description;
				
				this.Client.FacebookService.PostFeed(
					replacementStrings.shareData,
					this.Client.ShareData.MiniGame.GrandPrize.Caption,
					description,
					this.Client.ShareData.MiniGame.GrandPrize.PictureURL,
					"mini_game_grand_prize",
					minigameName + "_mini_game");
			}
		}
	}
}
