/*
 * Draws one tournament leaderboard row, either a player line with rank, score, border, text
 * colours and an optional trophy icon, or a prize line that shows a trophy picture and a coin icon
 * instead of a border. A controller fills the row through UpdateItemData and AssignPicture.
 * OnTransitionEnd passes the end of a show or hide transition back to whoever subscribed to
 * OnTransitionEndEvent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSTournamentsPlayerItem : MonoBehaviour 
	{
		#region Objects/Components

		public HSIconLoaderController m_IconLoader;

		public Sprite[] m_TrophySprite;
		public Sprite[] m_BorderSprite;

		public Color[] m_TextColor;

		public Image m_Picture;
		public Image m_PictureBorder;
		public Image m_TrophyIcon;
		public Image m_CoinIcon;

		public Text m_Rank;
		public Text m_Score;

		#endregion

		#region Events

		public delegate void OnTransitionEndDelagate(HSTournamentsPlayerItem a_Sender);
		public event OnTransitionEndDelagate OnTransitionEndEvent;

		#endregion

		#region Engine Callbacks

		#endregion

		#region Public Methods

		/// <summary>
		/// The item type picks the layout. For non-Trophy types, its enum value indexes both
		/// m_BorderSprite and m_TextColor, and the trophy value indexes m_TrophySprite, so those
		/// arrays must follow the enum order.
		/// </summary>
		public void UpdateItemData(int a_Rank, long a_Score, ETournamentsPlayerItemType a_PlayerItemType, ETournamentsTrophy a_Trophy)
		{
			// A rank of 0 shows as "#0".
			m_Rank.text = "#" + a_Rank;

			// Score value in server are in cent, but the client picks need value in dollar
			// Example 1 cent = $0.01
			m_Score.text = string.Format("{0:#,###0}", (a_Score * 0.01f));

			if(a_PlayerItemType != ETournamentsPlayerItemType.Trophy)
			{
				m_TrophyIcon.sprite = m_TrophySprite[(int)a_Trophy];
				m_TrophyIcon.gameObject.SetActive(a_Trophy != ETournamentsTrophy.None);

				m_CoinIcon.gameObject.SetActive(false);

				m_PictureBorder.sprite = m_BorderSprite[(int)a_PlayerItemType];
				m_PictureBorder.gameObject.SetActive(true);

				m_Rank.color = m_TextColor[(int)a_PlayerItemType];
				m_Score.color = m_TextColor[(int)a_PlayerItemType];
			}
			else
			{
				// Prize rows put the trophy sprite into the main picture and size it to the
				// sprite, so a trophy value must have an entry in m_TrophySprite.
				m_Picture.sprite = m_TrophySprite[(int)a_Trophy];
				m_Picture.SetNativeSize();

				m_TrophyIcon.gameObject.SetActive(false);
				m_CoinIcon.gameObject.SetActive(true);

				m_PictureBorder.gameObject.SetActive(false);

				m_Rank.color = m_TextColor[0];
				m_Score.color = m_TextColor[0];
			}

		}

		/// <summary>
		/// Loads the Facebook picture through a coroutine when a service is given, the user id is
		/// non-empty and the first name is not "guest". Otherwise it picks an icon from the player
		/// id, which callers pass as 0 for placeholder rows.
		/// </summary>
		public void AssignPicture(IHSFacebookService a_FacebookService, int aPlayerID, string aUserID, string a_FirstName)
		{
            if(a_FacebookService != null && aUserID != string.Empty && a_FirstName != "guest")
			{
                StartCoroutine(a_FacebookService.AssignFacebookIcon(m_Picture, aUserID));
            }
			else
			{
				m_Picture.sprite = m_IconLoader.GetRandomIconID(aPlayerID);
				m_Picture.SetNativeSize();
			}

		}

		/// <summary>
		/// Called once a row's transition finishes; the controller counts these calls to learn when
		/// every row has moved.
		/// </summary>
		public void OnTransitionEnd()
		{
			if (OnTransitionEndEvent != null) 
				OnTransitionEndEvent(this);
		}

		#endregion

		#region Private Methods

		#endregion
	}
}
