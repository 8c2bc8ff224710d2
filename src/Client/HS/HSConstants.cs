/*
 * Defines the HS client's shared value sets as plain enums with no behaviour. They cover game
 * brands, lobby kinds, challenge rewards and objectives, tournament and jackpot states, popup
 * priority and state, error kinds and purchase event stages. Members without explicit values
 * number from 0 in declaration order, so inserting a member shifts every later value.
 */
using System;

namespace RENNOTIA.Client.HS
{
	#region Constant Enums
	public enum GameBrand
	{
		WMS,
		Velranex,
		Phantom,
		Shuffle,
		Barcrest,
		
		Custom
	}

	public enum HSLobbyTypes
	{
		Current,
		Base,
		Loyalty,
		Loyalty4ct,
		TableGames,
		
		None
	}

	public enum ChallengRewardTypes
	{
		Coins,
		Experience,
		CheckpointPercentWagered,
		StagePercentWagered,
		BoardPercentWageredPlusPurchases,
		Collectible
	}
	public enum ChallengObjectiveTypes
	{
		Spin,
		WinningSpin,
		BonusRoundSpin,
		CollectBonus,
		Tournament,
		Bet,
		ContributionAmount,
		WinAmount,
		WinPercentage,
		WinContribution,
		Redemption
	}
	
	public enum EPlayerItemState
	{
		Current,
		Top,
		Payouts
	}
		
	public enum ETournamentsTrophy
	{
		/// <summary>
		/// None is the first member, so it is also the default value of an unset trophy field.
		/// </summary>
		None,
		Gold,
		Silver,
		Bronze
	}
		
	public enum ETournamentsPlayerItemType
	{
		Opponent,
		Player,
		Trophy
	}
	
	 public enum CashWheelWedgeColors 
	{
		Red,
		Gold,
		Silver,
		OneMillion
	}

	 public enum EHSJackpotType
	{
		Normal,
		Mini,
		Grand,
		Major
	}

	public enum EHSJackpotEligibleState
	{
		NotEligible,
		Eligible
	}
		
	/// <summary>
	/// Marked serializable so the priority can be stored as its underlying int.
	/// </summary>
	[Serializable]
	public enum HSPopupPriority : int
	{
		Low,
		Medium,
		High,
		Interrupt,
		
		/// <summary>
		/// COUNT is a trailing marker, not a real priority. It equals 4, the number of levels above
		/// it (Low 0 through Interrupt 3).
		/// </summary>
		COUNT
	}
	
	public enum HSPopupState
	{
		Closed,
		Opened,
		Blocked,
		Idle
	}

	public enum HSErrorType
	{
		/// <summary>
		/// These values are written out, so reordering the members keeps each error kind's number
		/// fixed.
		/// </summary>
		Unknown 		= 0,
		Generic			= 1,
		Server			= 2,
		Asset			= 3, 
	}

	public enum ErrorPopupReturnState
	{
		ContinuePressed,
		RetryPressed,
		Error
	}

	public enum HSPurchaseEventType
	{
		Initialized,
		Completed,
		Cancelled,
		Failed,
		Deferred,
		Refunded,
		Restored
	}

	#endregion 
}
