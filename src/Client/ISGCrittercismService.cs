/*
 * Contract for a reporting service: set a username, opt-out flag and metadata, log handled
 * exceptions, leave breadcrumbs, and track named transactions that begin, end or fail and hold an
 * int value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Client
{
	public interface ISGCrittercismService : IDisposable, ISGLogging, ISGService, ISGJsonReference
	{
		/// <summary>
		/// Username and MetaData have no getter, so they can only be set.
		/// </summary>
		string Username { set; }
		bool OptOut { get; set; }
		IDictionary<string, string> MetaData { set; }

		void LogHandledException(Exception e);
		void LeaveBreadcrumb(string breadcrumb);
		void BeginTransaction(string transactionName);
		void EndTransaction(string transactionName);
		void FailTransaction(string transactionName);
		void SetTransactionValue(string transactionName, int value);
		int GetTransactionValue(string transactionName);
	}
}
