/*
 * Shows the daily bonus wheel result held in Client.BonusWheel and collects it from the server.
 * Start fills in the day and friend meters, the wedge labels, the wheel's stop position and the
 * payout totals. The friend UI is turned down when the user is not logged in to Facebook or has
 * not granted friends permission. Opening the popup triggers the animations. Continue, called
 * directly or through ShareAndContinue (which can first post a feed story and saves the share
 * checkbox), sends one collect request through bonusCollectController. Either the response or an
 * error closes the popup, and continueButtonClicked makes the collect one-shot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSBonusWheelPopup : HSPopup
	{

		/// <summary>
		/// Start sets this to "COLLECT" when the user is logged out or lacks friends permission;
		/// otherwise the prefab text is kept.
		/// </summary>
		public Text m_CollectText;
		public Button m_FriendIcon;
		public HSCheckMark m_CheckMark;
		public GameObject[] FacebookObjects;
		public HSPopupRequestController FacebookInviteController;
		public HSTournamentsPayoutController m_TotalWin;
		/// <summary>
		/// Sum of the day, wheel and friend bonuses computed in Start, kept as a float. The share
		/// text (cast to int) and the collect analytics both read it, and it stays 0 when WedgeList
		/// is null.
		/// </summary>
		private float totalWinAmount;
		public Animator m_ContentAnimator;

		[SerializeField]
		private HSAsyncRequestController bonusCollectController;

		[SerializeField]
		private SGAsyncRequestItem m_CollectRequest;

		[Header("Days")]
		public Animator m_DayAnimator;
		public Text m_DayCount;
		public HSTournamentsPayoutController m_DayBonus;
		public HSFillMeter m_DayMeter;

		[Header("Friend")]
		[Space(10)]
		public Animator m_FriendAnimator;
		public Text m_FriendCount;
		public HSTournamentsPayoutController m_FriendBonus;
		public HSFillMeter m_FriendMeter;

		[Header("Wheel")]
		[Space(10)]
		public Animator m_WheelAnimator;
		public List<HSBonusWheelWedge> m_WedgeList;

		public HSTournamentsPayoutController m_WheelBonus;

		[Range(0f, 1f)]
		public float m_DarkenPourcent;

		public float m_DarkentSecond;

		protected override void Start ()
		{
			// Without wedge data every bonus display is skipped and totalWinAmount stays 0.
			if (Client.BonusWheel.WedgeList != null)
			{
                //We don't want to change this text to "CHALLENGE FRIENDS" + friend bonus if they already have 2 friends
                //Or ask the user to enable "allow friends" permission and scroll to bottom right to reset them
		        if (!Client.FacebookService.IsLoggedIn)
		        {
		            m_CollectText.text = "COLLECT";
		            if(m_FriendIcon)
		            {
		                m_FriendIcon.interactable = false;
		            }
		        }
		        else if (Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName))
		        {
		            // The friend count is refreshed from the playing-friends list only when friend
		            // access is granted; in the other branches the stored FriendCount is used as
		            // is.
		            Client.BonusWheel.FriendCount = Client.FacebookService.playingFriendsModel.friendData.Count;
		        }
		        else
		        {
		            //Don't encourage them to keep trying to ask for 2 friends if they don't allow friend access
		            if (!Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName))
		            {
		                m_CollectText.text = "COLLECT";
		            }

		            if (m_FriendIcon)
		            {
		                m_FriendIcon.interactable = false;
		            }
		        }

				// Each tier bonus is the value of the highest tier whose key is reached, scaled by
				// .01; see GetTierBonus for a worked case.
				float friendValue = GetTierBonus (Client.BonusWheel.FriendCount, Client.BonusWheel.FiendTier);
				float dayValue = GetTierBonus (Client.BonusWheel.CurrentConsecutiveDays, Client.BonusWheel.DayTier);
				// The wheel bonus gets the same .01 scaling as the tier values, so the three can
				// be summed.
				float wheelValue = Client.BonusWheel.WheelBonus * .01f;

                // The shown count is capped at the highest tier key, so a streak past the last
                // tier shows that key.
                m_DayCount.text = GetCurrentOrMaxCount(Client.BonusWheel.CurrentConsecutiveDays, Client.BonusWheel.DayTier);
                m_DayBonus.SetPayout((long)dayValue, false);
				m_DayMeter.SetTierData(Client.BonusWheel.DayTier);
				m_DayMeter.SetProgression(Client.BonusWheel.CurrentConsecutiveDays, Client.BonusWheel.DayTier);

                m_FriendCount.text = GetCurrentOrMaxCount(Client.BonusWheel.FriendCount, Client.BonusWheel.FiendTier);
                m_FriendBonus.SetPayout((long)friendValue, false);
				m_FriendMeter.SetTierData(Client.BonusWheel.FiendTier);
				m_FriendMeter.SetProgression(Client.BonusWheel.FriendCount, Client.BonusWheel.FiendTier);

				// Only indices present in both the model list and m_WedgeList are filled; extra
				// entries on either side are ignored.
				for (int i = 0; i < Client.BonusWheel.WedgeList.Count; ++i)
				{
					if (m_WedgeList.Count > i)
					{
						m_WedgeList[i].SetData(Client.BonusWheel.WedgeList[i]);
					}
				}

				// The winning index drives the animator's "stop" integer; DarkenWedge skips this
				// same index.
				m_WheelAnimator.SetInteger ("stop", Client.BonusWheel.WinningWedge);
                m_WheelBonus.SetPayout ((long)wheelValue, false);

				// Each payout is cast to long, which drops any fractional part left by the .01
				// scaling.
				m_TotalWin.SetPayout ((long)(dayValue + wheelValue + friendValue), false);
				totalWinAmount = dayValue + wheelValue + friendValue;
			}

            if(!Client.FacebookService.IsLoggedIn)
            {
                //Don't show facebook share checkbox and friend icon if user logs out of facebook while in app
                foreach (GameObject obj in FacebookObjects)
                {
                    obj.SetActive(false);
                }
            }
            else if(m_CheckMark)
            {
                // The default of 1 leaves the box checked until ShareAndContinue has stored the
                // user's choice.
                m_CheckMark.IsChecked = (PlayerPrefs.GetInt("bonus_wheel_share_checkmark", 1) == 1) ? true : false;
            }
		}

		public override void OnStateChange ()
		{
			// Animations start only on the transition to Opened, before the base class handles the
			// state.
			if(m_State == HSPopupState.Opened) {
				PlayANimation ();
			}
			base.OnStateChange();
		}

        /// <summary>
        /// Sorts the tier keys and returns the largest one if aPosition exceeds it, else aPosition.
        /// With keys {1,3,7}, 9 gives "7" and 4 gives "4". At least one tier is needed, because an
        /// empty dictionary makes the index lookup throw.
        /// </summary>
        private string GetCurrentOrMaxCount(int aPosition, Dictionary<int, int> aTierList)
        {
            List<int> array = new List<int>(aTierList.Keys);
            array.Sort();
            Client.Logger.Log(string.Format("DEV::HSBonusWheelPopup::GetCurrentOrMaxCount aPosition:{0} aMax:{1}", aPosition.ToString(), array[array.Count - 1].ToString()));
            if (array[array.Count - 1] < aPosition)
            {
                return array[array.Count - 1].ToString();
            }
            else
            {
                return aPosition.ToString();
            }
        }

		/// <summary>
		/// Picks the entry with the largest key that is still at or below aPosition, then scales
		/// its value by .01. With tiers {1:100, 3:500, 7:1000} and position 4, key 3 wins, giving
		/// 5. A key of 0 or less never beats the (0,0) start, so positions below every tier give 0.
		/// </summary>
		private float GetTierBonus(int aPosition, Dictionary<int, int> aTierList)
		{
			KeyValuePair<int, int> Value = new KeyValuePair<int, int> (0, 0);
			foreach(KeyValuePair<int, int> entry in aTierList) {
				if (entry.Key <= aPosition && entry.Key > Value.Key) {
					Value = entry;
				}
			}
			return Value.Value * .01f;
		}


		private void PlayANimation()
		{
			m_ContentAnimator.SetTrigger ("Play");
			m_WheelAnimator.SetTrigger ("Play");
			m_DayAnimator.SetTrigger ("Play");
			m_FriendAnimator.SetTrigger ("Play");
		}

		public void ShareAndContinue()
		{
            // A second tap after collect started neither posts again nor rewrites the preference.
            if(continueButtonClicked == true)
            {
                return;
            }

            // The feed post needs all three: login, friends permission and a checked box.
            if (Client.FacebookService.IsLoggedIn 
                && Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName) 
                && m_CheckMark.IsChecked == true)
            {
                List<HSFacebookShareData> list = new List<HSFacebookShareData>();
                list.Add(new HSFacebookShareData("~WIN_AMT~", ((int)totalWinAmount).ToString()));
                list.Add(new HSFacebookShareData("~GAME_NAME~", "Daily Bonus Wheel"));
                list.Add(new HSFacebookShareData("~SHORT_NAME~", "DailyBonusWheel"));

                Client.FacebookService.PostFeed(list, Client.ShareData.DailyBonusWheel.Caption,
                    Client.ShareData.DailyBonusWheel.Description, Client.ShareData.DailyBonusWheel.PictureURL,
                    "daily_bonus_wheel", "timeline_post");
            }

            // The checkbox state is saved whether or not a post was made, and Start restores it
            // next time.
            PlayerPrefs.SetInt("bonus_wheel_share_checkmark", m_CheckMark.IsChecked ? 1 : 0);

            Continue();
		}

		public void InviteButtonClicked()
		{
			Debug.Log("InviteButtonClicked() starting");

		    if (Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName))
		    {
		        Broadcast(new HSShowFacebookInvitePopupEvent());
		        Broadcast(new HSAnalyticsEvent("BonusWheelInvite"));
		    }
            else
            {
                var errEvent = new HSShowErrorPopupEvent("Better with Friends!", "To receive Gifts and play with your friends, please change your Facebook permissions for Hot Shot Casino to ‘Allow Friends’!", -1, null);
                Broadcast(errEvent);
            }
		}

        private bool continueButtonClicked = false;
		/// <summary>
		/// Sends the collect request at most once per popup; the flag is set before anything else
		/// and is never cleared here.
		/// </summary>
		public void Continue()
		{
            if(continueButtonClicked == true)
            {
                return;
            }

            continueButtonClicked = true;

            // The request asset is cloned so FriendCount and LastBonusTime are written to a copy,
            // which then replaces the item's Request.
            HSBonusWheelCollectServerRequest request = Instantiate(m_CollectRequest.Request) as HSBonusWheelCollectServerRequest;
			request.FriendCount = Client.BonusWheel.FriendCount;
			request.LastBonusTime = Client.BonusWheel.LastBonusCollectDate;
			m_CollectRequest.Request = request;

			// The response handler is registered before the controller is triggered.
			Add<HSBonusWheelCollectServerResponse>(OnCollectResponseComplete);

			bonusCollectController.OnError.AddListener(OnCollectError);
			bonusCollectController.ClearAllRequests();
			bonusCollectController.AddRequest(m_CollectRequest);
			bonusCollectController.Trigger();
		}

		protected void OnCollectResponseComplete (HSBonusWheelCollectServerResponse aResponse)
		{
			// Unregistering first keeps this handler from running again for a later response.
			Remove<HSBonusWheelCollectServerResponse>(OnCollectResponseComplete);

			// A failed or missing response is only logged; analytics and closing still follow in
			// every case.
			if(aResponse == null || aResponse.IsOk == false)
			{
				Client.Logger.LogError(string.Format("ERROR :: HSBonusWheelPopup :: OnCollectResponseError :: Message:{0}", aResponse != null ? aResponse.ErrorReason.ToString() : "null"));
			}

			//Send analytics events
			HSAnalyticsEvent analyticsEvent = new HSAnalyticsEvent("DailyBonusCollect");
			analyticsEvent.SetProperty("coins_awarded", totalWinAmount);
			Broadcast(analyticsEvent);

            OnClose();
        }
	
		protected void OnCollectError(System.Exception ex)
		{
			// The error path removes both the response handler and its own listener before
			// closing.
			Remove<HSBonusWheelCollectServerResponse>(OnCollectResponseComplete);

			bonusCollectController.OnError.RemoveListener(OnCollectError);

            OnClose();
		}

		/// <summary>
		/// Darkens every wedge except the winning index, skipping indices that have no view in
		/// m_WedgeList.
		/// </summary>
		public void DarkenWedge()
		{
			for (int i = 0; i < Client.BonusWheel.WedgeList.Count; ++i)
			{
				if (i != Client.BonusWheel.WinningWedge && i < m_WedgeList.Count)
				{
					m_WedgeList[i].Darken(m_DarkenPourcent, m_DarkentSecond);
				}
			}
		}
	}
}
