/*
 * Exposes a player's id, UUID, credits and bet options, with events for id and credit changes.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public interface ISGPlayer
	{
		int ID { get; }
		UnityEvent<int> OnIDChanged { get; }
		
		string UUID { get; }	

		/// <summary>
		/// Credits can be set, and OnCreditChanged reports the new long value.
		/// </summary>
		long Credits {get;set;}
		UnityEvent<long> OnCreditChanged {get;}

		long DefaultBet {get;}
		long[] BetAmounts {get;}
	}
}
