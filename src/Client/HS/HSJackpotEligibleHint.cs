using UnityEngine;
using UnityEngine.UI;

// -------------------------------------------------------------------------------
// - HSJackpotEligibleHint : HSMonoBehaviour 
// -------------------------------------------------------------------------------
namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// One is held per eligible state, with its own animator and an optional bet label.
	/// </summary>
	public class HSJackpotEligibleHint : HSMonoBehaviour
	{
		// hint animation state machine
		public Animator		HintAnimator;

		// normal jackpot triple state fields
		public Text			MinimumBet;
	}
}
