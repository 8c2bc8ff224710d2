/*
 * Declares a popup asset request type that adds nothing to HSPopupAssetRequest.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSErrorPopupAssetRequest : HSPopupAssetRequest
	{
	}
}
