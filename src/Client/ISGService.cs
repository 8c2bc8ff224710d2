/*
 * Base service contract that combines disposal, logging and JSON reference support with typed
 * message handling through receivers.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public interface ISGService : IDisposable, ISGLogging, ISGJsonReference
	{
		ISGClient Provider { get; }

		/// <summary>
		/// The default priority, 0xFFFFFFFF, is the largest uint value.
		/// </summary>
		void Add<T>(UnityAction<T> receiver, uint priority = 0xFFFFFFFF);
		bool Broadcast(object args);
		void Cancel(object args);
		void Remove<T>(UnityAction<T> receiver);
	}
}
