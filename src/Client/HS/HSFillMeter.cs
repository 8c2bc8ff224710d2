using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class HSFillMeter : UnityEngine.MonoBehaviour
	{

		public List<UnityEngine.UI.Text> m_TierCount;			// "Tier" count
		public List<UnityEngine.UI.Text> m_TierBonus;			// Bonus for each tier
		public UnityEngine.Animator m_Animator;					// Animator

		// Set the animation to match the requested state
		public void SetProgression(int aPosition, Dictionary<int, int> aTierList)
		{
			// Set the meter to the correct level
			List<int> tierValues = new List<int> (aTierList.Keys);

			// The tier keys are copied into a new list, so sorting and the zero inserted below
			// leave the caller's dictionary untouched.
			m_Animator.SetFloat ("Limit", GetProgressionPourcent (aPosition, tierValues));
		}

		private float GetProgressionPourcent(int aPosition, List<int> aTierValue)
		{
			aTierValue.Sort();

			if (0 == aPosition)
				return 0.0f;

			// At or above the highest tier the meter is full. Calling this with no tiers throws
			// here.
			if (aPosition >= aTierValue[aTierValue.Count-1])
				return 1.0f;

			// A zero is put in front so that the first band runs from 0 to the lowest tier.
			aTierValue.Insert (0, 0);

			for(int tierValue = aTierValue.Count-1; tierValue >= 0; --tierValue)
			{
				if(aPosition > aTierValue[tierValue])
				{
					// Each band between two tier values fills an equal share of the meter. With
					// tiers 100, 200 and 400, position 300 gives (100/200) * (1/3) + 2/3 = 0.833.
					return ((float)(aPosition - aTierValue[tierValue]) / (float)(aTierValue [tierValue+1] - aTierValue [tierValue])) * (1.0f / ((float)aTierValue.Count - 1)) + ((float)tierValue / ((float)aTierValue.Count - 1));
				}
			}
			
			return 0.0f;
		}

		// Configure progressive meter to match order
		// aData contains all tier positions and the bonus that they correspond to.
		public void SetTierData(Dictionary<int, int> aData)
		{
			// Tier data
			List<int> tierValues = new List<int> (aData.Keys);
			tierValues.Sort();

			// Set meter caps
			for(int i = 0; i < tierValues.Count; ++i)
			{
				// Tiers beyond the number of label slots get no text.
				if (i < m_TierCount.Count && i < m_TierBonus.Count)
				{
					m_TierCount[i].text = tierValues[i].ToString();
					// Bonus values are stored in hundredths. 250 is shown as "+3", because the
					// "+0" format rounds.
					m_TierBonus[i].text = (aData[tierValues[i]] * 0.01f).ToString("+0");
				}
			}
		}
	}
}
