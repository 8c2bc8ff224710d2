/*
 * Describes a store with a type string, item controllers and a Close call.
 */
using System;

namespace RENNOTIA.Client.HS
{
	public interface IHSStoreController
	{
		string Type { get; }
		HSStoreItemController[] Items { get; }
		void Close ();
	}
}
