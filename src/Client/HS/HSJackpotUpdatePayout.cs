/*
 * Refreshes each payout Text every frame from the client's jackpot instance table. Each entry is
 * keyed by the game id and the text's position, counting from 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSJackpotUpdatePayout : HSMonoBehaviour
	{
		private int m_GameID = 0;
		public Text[] m_Payout;

		public void Init( int a_GameID )
		{
			m_GameID = a_GameID;
		}

		void Update()
		{
			if( SGMonoBehaviourSingleton<HSClient>.Instance.Jackpots != null && SGMonoBehaviourSingleton<HSClient>.Instance.Jackpots.InstanceDict != null )
			{
				int i = 1;
				foreach( Text PayoutText in m_Payout )
				{
					HSJackpotInstanceModel a_PayoutModel;
					// For game 42 with three texts, the keys are "42_1", "42_2" and "42_3". A
					// missing key leaves that text unchanged.
					if( m_Payout != null && SGMonoBehaviourSingleton<HSClient>.Instance.Jackpots.InstanceDict.TryGetValue( m_GameID + "_" + i, out a_PayoutModel ) )
					{
						// Payouts are stored in hundredths. 1234567 becomes 12345.67 and is shown
						// rounded as 12,346.
						PayoutText.text = string.Format( "{0:#,###0}", (a_PayoutModel.CurrentPayout * .01f) );
					}
					++i;
				}
			}
		}
	}
}
