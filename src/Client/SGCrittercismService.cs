using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Crash reporting (Crittercism). Nothing is sent: breadcrumbs, transactions, metadata and
	/// handled exceptions are kept here, and handled exceptions are also logged.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGCrittercismService : SGService, ISGCrittercismService
	{
		/// <summary>
		/// Crittercism keeps the last 100 breadcrumbs.
		/// </summary>
		public const int BreadcrumbLimit = 100;

		public enum TransactionState { Begun, Ended, Failed }

		private readonly List<string> m_breadcrumbs = new List<string>();
		private readonly Dictionary<string, TransactionState> m_transactionStates = new Dictionary<string, TransactionState>();
		private readonly Dictionary<string, int> m_transactionValues = new Dictionary<string, int>();
		private readonly Dictionary<string, string> m_metaData = new Dictionary<string, string>();
		private readonly List<Exception> m_handledExceptions = new List<Exception>();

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

		public IList<string> Breadcrumbs { get { return m_breadcrumbs; } }

		public IList<Exception> HandledExceptions { get { return m_handledExceptions; } }

		public virtual void LeaveBreadcrumb(string breadcrumb)
		{
			if (OptOut) { return; }
			m_breadcrumbs.Add(breadcrumb);
			if (m_breadcrumbs.Count > BreadcrumbLimit) { m_breadcrumbs.RemoveAt(0); }
		}

		public virtual void LogHandledException(Exception e)
		{
			if (OptOut || e == null) { return; }
			m_handledExceptions.Add(e);
			if (Client != null) { LogWarning(LogLevel.Minor, "Handled exception: " + e); }
		}

		public void BeginTransaction(string transactionName)
		{
			SetTransactionState(transactionName, TransactionState.Begun);
		}

		public void EndTransaction(string transactionName)
		{
			SetTransactionState(transactionName, TransactionState.Ended);
		}

		public void FailTransaction(string transactionName)
		{
			SetTransactionState(transactionName, TransactionState.Failed);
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

		/// <summary>
		/// False when the transaction was never begun.
		/// </summary>
		public bool TryGetTransactionState(string transactionName, out TransactionState state)
		{
			return m_transactionStates.TryGetValue(transactionName, out state);
		}

		private void SetTransactionState(string transactionName, TransactionState state)
		{
			if (OptOut) { return; }
			m_transactionStates[transactionName] = state;
		}
	}
}
