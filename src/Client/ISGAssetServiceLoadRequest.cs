/*
 * Contract for an async request that gathers asset load items, states whether loading runs
 * asynchronously, and raises a string event as each asset loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public interface ISGAssetServiceLoadRequest : ISGAsyncRequest
	{
		bool Asyncronous { get; }
		IEnumerable<ISGAssetServiceLoadRequestItem> Items { get; }

		void Add(ISGAssetServiceLoadRequestItem item);

		UnityEvent<string> OnAssetLoaded { get; }
	}
}
