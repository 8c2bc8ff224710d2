using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
	/// <summary>
	/// HS popup request tournament collect.
	/// </summary>
	public class HSPopupRequestTournamentCollect : HSPopupAssetRequest {
		/// <summary>
		/// Gets or sets the tournament result.
		/// </summary>
		/// <value>The tournament result.</value>
		public HSTournamentModel TournamentResult {
			// Holds the tournament result for this request; the shown code only stores it.
			get;
			set;
		}
	}
}
