/*
 * One asset entry in a load request: name, load and unload flags, instance count, and a
 * per-instance event.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public interface ISGAssetServiceLoadRequestItem
	{
		string AssetName { get; }
		bool Load { get; }
		int InstantiateCount { get; }
		bool Unload { get; }

		UnityEvent<GameObject, int> OnInstantiated { get; }
	}
}
