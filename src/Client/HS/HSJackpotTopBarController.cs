/*
 * Sets up the jackpot top bar for one game. Init asks the jackpot controller whether the game has
 * a triple jackpot and shows only the matching payout bar. ShowEligibleHint then updates the hint
 * and the checkmark that belongs to that same bar.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSJackpotTopBarController : HSMonoBehaviour
	{
		public HSSoundInstanceController m_Intro;

		public HSJackpotEligibleHintController m_EligibleHintController;
		public HSJackpotUpdatePayout m_NormalBar;
		public HSJackpotUpdatePayout m_TripleBar;

		public HSCheckMark m_IsNormalEligible;
		public HSCheckMark m_IsTripleEligible;

		int m_GameId;
		bool m_IsTripleJackpot = false;

		public void Init( int a_GameId )
		{
			m_GameId = a_GameId;

			m_IsTripleJackpot = this.Client.JackpotController.IsTripleJackpot( a_GameId );

			m_NormalBar.Init( m_GameId );
			m_NormalBar.gameObject.SetActive( m_IsTripleJackpot == false );

			m_TripleBar.Init( m_GameId );
			m_TripleBar.gameObject.SetActive( m_IsTripleJackpot == true );
			
			if( m_Intro != null )
			{
				m_Intro.Play();
			}
		}

		public void ShowEligibleHint( EHSJackpotEligibleState a_EligibleState, long a_MinimumBet )
		{
			m_EligibleHintController.ShowEligibleHint( a_EligibleState, a_MinimumBet, m_IsTripleJackpot );
			// Only the visible bar's checkmark changes, and only the Eligible state ticks it.
			// Before Init the triple flag is false, so the normal bar's checkmark is used.
			if( m_IsTripleJackpot )
			{
				m_IsTripleEligible.IsChecked = (a_EligibleState == EHSJackpotEligibleState.Eligible);
			}
			else
			{
				m_IsNormalEligible.IsChecked = (a_EligibleState == EHSJackpotEligibleState.Eligible);
			}
		}
	}
}
