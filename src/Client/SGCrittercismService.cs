using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Crash reporting (Crittercism). Nothing is sent: transaction values and metadata are kept
	/// here, and handled exceptions are logged.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGCrittercismService : SGService, ISGCrittercismService
	{
		private readonly Dictionary<string, int> m_transactionValues = new Dictionary<string, int>();
		private readonly Dictionary<string, string> m_metaData = new Dictionary<string, string>();

		/// <summary>
		/// The Crittercism app the reports would go to.
		/// </summary>
		protected virtual string AppId { get { return string.Empty; } }

		public string Username { get; set; }

		/// <summary>
		/// While set, nothing more is recorded.
		/// </summary>
		public bool OptOut { get; set; }

		/// <summary>
		/// Each assignment adds to (or replaces keys of) the kept metadata.
		/// </summary>
		public IDictionary<string, string> MetaData
		{
			get { return m_metaData; }
			set
			{
				if (value == null || OptOut) { return; }
				foreach (KeyValuePair<string, string> pair in value) { m_metaData[pair.Key] = pair.Value; }
			}
		}

		/// <summary>
		/// Breadcrumbs would go with the next report; none is sent.
		/// </summary>
		public virtual void LeaveBreadcrumb(string breadcrumb)
		{
		}

		public virtual void LogHandledException(Exception e)
		{
			if (OptOut || e == null) { return; }
			if (Client != null) { LogWarning(LogLevel.Minor, "Handled exception: " + e); }
		}

		/// <summary>
		/// Transactions would be timed and reported; none is sent.
		/// </summary>
		public void BeginTransaction(string transactionName)
		{
		}

		public void EndTransaction(string transactionName)
		{
		}

		public void FailTransaction(string transactionName)
		{
		}

		public void SetTransactionValue(string transactionName, int value)
		{
			if (OptOut) { return; }
			m_transactionValues[transactionName] = value;
		}

		/// <summary>
		/// 0 for a transaction with no value set.
		/// </summary>
		public int GetTransactionValue(string transactionName)
		{
			int value;
			return m_transactionValues.TryGetValue(transactionName, out value) ? value : 0;
		}
	}
}
