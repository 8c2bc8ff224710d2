/*
 * Shows one bonus wheel wedge: its label, its colour and an optional jackpot sprite. Darken fades
 * the wedge out when it is not the winner.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSBonusWheelWedge : HSMonoBehaviour
	{
		public Text m_Text;
		public Image m_Image;
		public Sprite m_JackpotTexture;

		public void SetData(HSBonusWheelWedgeModel aData)
		{
			// The sprite override is only ever set, never cleared, for non-jackpot styles.
			if (aData.Style == "jackpot")
			{
				m_Image.overrideSprite = m_JackpotTexture;
			}
			m_Text.text = FormatValue(aData.Value);
			m_Image.color = Client.ConvertColor(aData.HexColor);
		}

		public void Darken(float aPourcent, float aSecondDelay)
		{
			m_Text.CrossFadeAlpha(aPourcent, aSecondDelay, false);
			// Subtracts aPourcent from each channel, and the new Color has alpha 1. For example,
			// 0.3 on white gives (0.7, 0.7, 0.7).
			m_Image.CrossFadeColor(new Color(m_Image.color.r - aPourcent, m_Image.color.g - aPourcent, m_Image.color.b - aPourcent), aSecondDelay, false, false);
		}

        /// <summary>
        /// Divides by the first threshold reached and appends a literal suffix. For example, 250000
        /// gives 2.5 and "2.5K". Below 1e5, the value is multiplied by 0.01, so 5000 shows as "50".
        /// </summary>
        private string FormatValue(long aValue)
        {
            if (aValue >= 1.0e14f)
            {
                return (aValue / 1.0e14f).ToString("#,###,##0.##T");
            }
            if (aValue >= 1.0e11f)
            {
                return (aValue / 1.0e11f).ToString("#,###,##0.##B");
            }
            if (aValue >= 1.0e8f)
            {
                return (aValue / 1.0e8f).ToString("#,###,##0.##M");
            }
            if(aValue >= 1.0e5f)
            {
                return (aValue / 1.0e5f).ToString("#,###,##0.##K");
            }
            return (aValue * 0.01f).ToString("###,###");
        }
    }
}
