/*
 * Exposes a settable purchase event type for purchase event objects.
 */
using System;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.HS
{
	public interface IHSPurchaseEvent
	{
		HSPurchaseEventType Type { get; set; }
	}
}
