/*
 * Holds the result of a won tournament: the id and payout are passed in, and the position and
 * score are copied from the player model when it is built.
 */
namespace RENNOTIA.Client.HS
{
	public class HSTournamentsVictoryData
	{
		private int m_Id;
		private long? m_Payout;
		private int m_Position;
		private long m_Score;

		public HSTournamentsVictoryData(int aId, long aPayout, HSTournamentPlayerModel aPlayer)
		{
			
			m_Id = aId;
			

			// Payout is stored as nullable, but this constructor always sets it.
			m_Payout = aPayout;

			m_Position = aPlayer.Position;

			m_Score = aPlayer.Score;
		}
		

		public int Id
		{
			get
			{
				return m_Id;
			}
		}
		
		public long? Payout
		{
			get
			{
				return m_Payout;
			}
		}
		
		public int Position
		{
			get
			{
				return m_Position;
			}
		}
		
		public long Score
		{
			get
			{
				return m_Score;
			}
		}
	}
}
