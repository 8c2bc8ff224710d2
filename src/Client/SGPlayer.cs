using Newtonsoft.Json;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// The server's "player" object: "id", "uuid" and "credits". DefaultBet and BetAmounts have no
	/// JSON name here; a subclass maps them (HSPlayerModel reads "last_bet_amount" and
	/// "denominations"). OnIDChanged and OnCreditChanged fire only when the value changes.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGPlayer : SGRecord, ISGPlayer
	{
		private int m_id;
		private string m_uuid;
		private long m_credits;
		private long m_defaultBet;
		private long[] m_betAmounts;
		private UnityEvent<int> m_onIDChanged;
		private UnityEvent<long> m_onCreditChanged;

		public SGPlayer()
		{
			this.m_onIDChanged = new IntEvent();
			this.m_onCreditChanged = new LongEvent();
		}

		[JsonProperty("id")]
		public int ID
		{
			get
			{
				return this.m_id;
			}
			set
			{
				if (this.m_id != value)
				{
					this.m_id = value;
					this.m_onIDChanged.Invoke(value);
				}
			}
		}

		[JsonProperty("uuid")]
		public string UUID
		{
			get
			{
				return this.m_uuid;
			}
			set
			{
				this.m_uuid = value;
			}
		}

		[JsonProperty("credits")]
		public long Credits
		{
			get
			{
				return this.m_credits;
			}
			set
			{
				if (this.m_credits != value)
				{
					this.m_credits = value;
					this.m_onCreditChanged.Invoke(value);
				}
			}
		}

		public long DefaultBet
		{
			get
			{
				return this.m_defaultBet;
			}
			set
			{
				this.m_defaultBet = value;
			}
		}

		public long[] BetAmounts
		{
			get
			{
				return this.m_betAmounts;
			}
			set
			{
				this.m_betAmounts = value;
			}
		}

		public UnityEvent<int> OnIDChanged
		{
			get
			{
				return this.m_onIDChanged;
			}
		}

		public UnityEvent<long> OnCreditChanged
		{
			get
			{
				return this.m_onCreditChanged;
			}
		}

		private class IntEvent : UnityEvent<int>
		{
		}

		private class LongEvent : UnityEvent<long>
		{
		}
	}
}
