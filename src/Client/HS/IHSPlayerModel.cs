/*
 * Describes read-only player profile and progress data: identity, level, slot and table level
 * caps, experience figures, lifetime counters, and the bet and auto-spin tier arrays.
 */
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.HS
{
	public interface IHSPlayerModel
	{
		string FacebookId { get; }
		string FirstName { get; }
		string Gender { get; }
		PlayerLevelModel Level { get; }
		int MaxSlotLevel { get; }
		int MaxTableLevel { get; }
		PlayerExperienceModel Experience { get; }
		PlayerExperienceModel NextLevelXP { get; }
		PlayerExperienceModel TotalXP { get; }
		int LifetimeSpins { get; }
		int TotalLifetimePayouts { get; }
		long LastBetAmount { get; }
		long[] HSBetAmounts { get; }
		int[] AutoSpinTiers { get; }
		int LifetimePurchases { get; }
	}
}
