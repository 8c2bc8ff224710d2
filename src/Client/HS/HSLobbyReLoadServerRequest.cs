/*
 * Lobby reload request that sends the player ID, client and asset version fields, and a
 * comma-separated refresh list. Building the refresh list also clears the client flags it reports.
 */
using UnityEngine;
using System.Collections.Generic;

using Newtonsoft.Json;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
    public class HSLobbyReLoadServerRequest : HSServerRequest<HSLobbyReLoadServerResponse> {
        [JsonProperty("player_id")]
        public string PlayerId { get { return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID.ToString(); } }
		
		/// <summary>
		/// Reading this property consumes the pending flags. Each flag found set is cleared, so a
		/// section is listed only in the first serialization after it was flagged, and a second
		/// read returns less.
		/// </summary>
		[JsonProperty("refresh")]
		protected string Refresh {
			get {
				HSClient client = (HSClient)Client;
				List<string> refreshParams = new List<string>();
				// GamePreview is null-checked first, and its flag is reset before "game_preview"
				// is added.
				if (client.GamePreview != null && client.GamePreview.sendGamePreviewRefresh) {
					client.GamePreview.sendGamePreviewRefresh = false;
					refreshParams.Add("game_preview");
				}
				//Check if we need to refresh Loyalty
				if (client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel != null && client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lockingChange) {
					client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lockingChange = false;
					refreshParams.Add("loyalty_v2");
				}
				// With both flags set the result is "game_preview,loyalty_v2" in that order; with
				// neither it is an empty string.
				if(refreshParams.Count > 0) {
					return string.Join(",",refreshParams.ToArray());
				}
				return string.Empty;
				}
			}
		
		[JsonProperty("version")]
		protected string Version { get { return Client.Version.Replace(".", string.Empty); } }
		
		[JsonProperty("repository")]
		protected string Fork { get { return Client.Fork; } }
		
		[JsonProperty("branch")]
		protected string Branch { get { return Client.Branch; } }

		[JsonProperty("slot_version")]
		protected string SlotVersion { get { return Client.Slots.SlotAssetVersion; } }
		
		[JsonProperty("revision")]
		protected int Revision { get { return Client.Assets.ManifestRevision; } }
    }
}
