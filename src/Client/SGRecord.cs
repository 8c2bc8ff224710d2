using System;
using Newtonsoft.Json;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Base of the models the server fills. A registered instance is populated in place by
	/// SGRecordConverter, which then raises OnUpdated, so references to it stay valid.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGRecord : ISGRecord
	{
		private UnityEvent m_onUpdated;

		public SGRecord()
		{
			this.m_onUpdated = new UnityEvent();
		}

		/// <summary>
		/// Raised with no arguments after a response has filled this record.
		/// </summary>
		[JsonIgnore]
		public UnityEvent OnUpdated
		{
			get
			{
				return this.m_onUpdated;
			}
		}

		/// <summary>
		/// Puts back the values a new instance of the same type has, in place: listeners and
		/// references stay, and OnUpdated is not raised.
		/// </summary>
		public virtual void ResetToDefaults()
		{
			object defaults = Activator.CreateInstance(this.GetType(), true);
			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
			JsonConvert.PopulateObject(JsonConvert.SerializeObject(defaults, settings), this, settings);
		}
	}
}
