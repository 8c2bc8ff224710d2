using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	///     Functionality for loyalty slot track
	/// </summary>
	public class HSLoyaltySlotTrackIconLoader : HSSlotTrackIconLoader
	{
		[SerializeField]
		protected LoyaltyIconTypes loyaltyIconType;

		protected override string GetPostFixString()
		{
			// The loyalty icon type is inserted where the first underscore of the size name was. A
			// size named A_B with type T gives "ATB". The size name needs at least one underscore,
			// or indexing [1] throws.
			string[] stringSplit = IconSize.ToString().Split('_');
			return stringSplit[0] + loyaltyIconType.ToString() + stringSplit[1];
		}
		/// <summary>
		/// Gets the slot track model.
		/// </summary>
		/// <returns>The slot track model.</returns>
		protected override Dictionary<string, HSSlotTrackPageModel> GetSlotTrackModel ()
		{
			// Loyalty icons read pages from the loyalty slot track, not the regular one.
			return Client.LobbyContainers.LoyaltySlotTrack;
		}

	}
}
