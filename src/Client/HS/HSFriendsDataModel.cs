/*
 * Models the friends-related data received as JSON: gifts, asks keyed by string, friend tiers, the
 * IDs already gifted, invited or asked, and the number of gifts available today. For the gifts,
 * the asks and the three ID arrays, each private setter stores the new value and then raises a
 * matching UnityEvent, so listeners receive every array or dictionary as Json.NET assigns it.
 * Listeners get the whole new value, not the difference.
 */
using Newtonsoft.Json;
using UnityEngine.Events;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSAskModel : SGRecord
    {
        public HSAskModel() {}

        [JsonProperty("datetime")]
        public string GiverFacebookId { get; private set;}

        [JsonProperty("tracking")]
        public string Amount { get; private set;}
    }

	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSFriendsDataModel : SGRecord 
	{
		private HSGiftModel[] m_gifts;
		private Dictionary<string, HSAskModel> m_asks;
		private string[] m_alreadyGiftedIds;
		private string[] m_alreadyInvitedIds;
        private string[] m_alreadyAskedIds;
		private int m_giftsAvailableToday;

		/// <summary>
		/// Each event must be created before its property is assigned, because every setter invokes
		/// its event; reversing the order would throw a NullReferenceException. The empty defaults
		/// therefore fire each event once, before any listener could have subscribed.
		/// </summary>
		public HSFriendsDataModel()
		{
			GiftsUpdated = new UnityGiftModelEvent();
			Gifts = new HSGiftModel[0];
			GiftsAvailableToday = 0;

            AsksUpdated = new UnityAskModelEvent();
            Asks = new Dictionary<string, HSAskModel>();

			AlreadyGiftedIdsUpdated = new UnityStringArrayEvent();
			AlreadyInvitedIdsUpdated = new UnityStringArrayEvent();
            AlreadyAskedIdsUpdated = new UnityStringArrayEvent();
			AlreadyGiftedIds = new string[0];
			AlreadyInvitedIds = new string[0];
			AlreadyAskedIds = new string[0];
		}

		[JsonProperty("gifts")]
		public HSGiftModel[] Gifts {
			get { return m_gifts; }
			private set {
				m_gifts = value;
				GiftsUpdated.Invoke(value);
			}
		}

		public UnityEvent<HSGiftModel[]> GiftsUpdated {get; private set;}

        [JsonProperty("asks")]
        public Dictionary<string, HSAskModel> Asks {
            get { return m_asks; }
            private set {
                m_asks = value;
                AsksUpdated.Invoke(value);
            }
        }

        public UnityEvent<Dictionary<string, HSAskModel>> AsksUpdated {get; private set;}

		/// <summary>
		/// Unlike its neighbours, FriendTiers has no event and no default, so it is null until the
		/// JSON supplies it.
		/// </summary>
		[JsonProperty("friend_tiers")]
		public int[] FriendTiers {get; private set;}

		[JsonProperty("already_gifted_ids")]
		public string[] AlreadyGiftedIds {
			get { return m_alreadyGiftedIds; }
			private set {
				m_alreadyGiftedIds = value;
				AlreadyGiftedIdsUpdated.Invoke(value);
			}
		}

		public UnityEvent<string[]> AlreadyGiftedIdsUpdated {get; private set;}

		[JsonProperty("already_invited_ids")]
		public string[] AlreadyInvitedIds {
			get { return m_alreadyInvitedIds; }
			private set {
				m_alreadyInvitedIds = value;
				AlreadyInvitedIdsUpdated.Invoke(value);
			}
		}

		public UnityEvent<string[]> AlreadyInvitedIdsUpdated {get; private set;}

        [JsonProperty("already_asked_ids")]
        public string[] AlreadyAskedIds {
            get { return m_alreadyAskedIds; }
            private set {
                m_alreadyAskedIds = value;
                AlreadyAskedIdsUpdated.Invoke(value);
            }
        }
        
        public UnityEvent<string[]> AlreadyAskedIdsUpdated {get; private set;}

		/// <summary>
		/// Changes here raise no event, unlike the collection properties above.
		/// </summary>
		[JsonProperty("gifts_available_today")]
		public int GiftsAvailableToday { 
			get { return m_giftsAvailableToday; }
			private set{
				m_giftsAvailableToday = value;
			}
		}

		/// <summary>
		/// UnityEvent&lt;T&gt; is abstract, so these private subclasses exist only to be
		/// instantiated as the concrete events.
		/// </summary>
		class UnityGiftModelEvent: UnityEvent<HSGiftModel[]>{}
        class UnityAskModelEvent: UnityEvent<Dictionary<string, HSAskModel>>{}
        class UnityStringArrayEvent: UnityEvent<string[]>{}
	}

	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSGiftModel : SGRecord
	{
		public HSGiftModel() {}

		[JsonProperty("giver_facebook_id")]
		public string GiverFacebookId { get; private set;}

		[JsonProperty("amount")]
		public string Amount { get; private set;}

		[JsonProperty("gift_index")]
		public int GiftIndex { get; private set; }

		[JsonProperty("tracking")]
		public string TrackingTag { get; set; }
		
		[JsonProperty("giftback")]
		public bool GiftBack { get; private set; }

		/// <summary>
		/// Not attributed, so it is never read from or written to JSON and holds client-side state
		/// only.
		/// </summary>
		public bool Collected { get; set; }
	}

}
