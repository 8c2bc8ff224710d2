/*
 * Contract for a record that resets to defaults and raises an event when updated.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA
{
	public interface ISGRecord
	{
		void ResetToDefaults();

		UnityEvent OnUpdated { get; }
	}
}
