/*
 * Game-specific crash-reporting service. It supplies the app id, defines the user-flow and
 * transaction key names, mirrors every breadcrumb to the admin panel through a broadcast event,
 * and pushes player properties as the username and a metadata dictionary. Breadcrumbs reach the
 * admin panel before the base service records them, so both see the same text apart from the
 * "BREADCRUMB: " prefix. Under MemberSerialization.OptIn only members marked for JSON are
 * serialized, and this class declares none.
 */
using UnityEngine;
using Newtonsoft.Json;

#region AutoComplete
using System;
using System.Collections.Generic;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Client;
using RENNOTIA.Client.HS;
#endregion

namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization.OptIn)]
	public class HSCrittercismService : SGCrittercismService
	{
		protected override string AppId { get { return "CRITTERCISM_APP_ID_PLACEHOLDER"; } }

        /// <summary>
        /// Fixed user-flow names. As const strings they are compiled into every caller that
        /// references them, so changing one requires rebuilding those callers.
        /// </summary>
        public const string PlayerAppLoadFlowKey = "App Load";
        public const string ClickGuestLoginUserFlowKey = "Guest login Click";
        public const string ClickFacebookLoginUserFlowKey = "Facebook login Click";
        public const string AutoGuestLoginUserFlowKey = "Guest login Auto";
        public const string AutoFacebookLoginUserFlowKey = "Facebook login Auto";
        public const string LobbyAssetLoadUserFlowKey = "Lobby Asset Load";
        public const string PlayerLoginUserFlowKey = "Player login";
        public const string SlotLoadingUserFlowKey = "Slot Loading";
        public const string LoadSlotLoadingScreenUserFlowKey = "Load slot loading screen";
        public const string UnloadingLobbyScreenUserFlowKey = "Unloading Lobby";
        public const string DownloadingSlotGameUserFlowKey = "Downloading slot game";
        public const string LoadingSlotGameUserFlowKey = "Loading slot game";
        public const string CanceledSlotGameUserFlowKey = "Canceled slot game";
        public const string PresentedLoginPageUserFlowKey = "Player Shown Login";
        public const string PopupsUserFlowKey = "Popups";

        /// <summary>
        /// Transaction key names, kept apart from the user-flow names above and compiled into
        /// callers the same way.
        /// </summary>
        public const string SpinTransactionKey = "Spin";
        public const string PurchaseTransactionKey = "Purchase";
        public const string PurchaseServiceTransactionKey = "PurchaseService";
        public const string PurchaseVerificationTransactionKey = "PurchaseVerification";
        public const string PurchasePendingVerificationTransactionKey = "PurchasePendingVerification";

        /// <summary>
        /// Leave a breadcrumb string.
        /// Parented to the currently selected UserFlow or NetworkRequest.
        /// </summary>
        /// <param name="breadcrumb">String breadcrumb</param>
        public override void LeaveBreadcrumb(string breadcrumb)
        {
            // Broadcast the Admin Panel event type
            Broadcast(new HSAdminPanelLogEvent("BREADCRUMB: " + breadcrumb));

            // Leave the breadcrumb
            base.LeaveBreadcrumb(breadcrumb);
        }

        /// <summary>
        /// This method is called by the HSClient whenever player data is updated.
        /// This provides an opportunity to pass any player properties onto the crittercism service.
        /// </summary>
        /// <param name="player">The HSPlayerModel</param>
        public void SetPlayerData(HSPlayerModel player)
        {
            // The numeric player ID, as text, becomes the username.
            Username = player.ID.ToString();
            // A new dictionary replaces the previous metadata on each call rather than merging
            // into it. Level, experience and credits are formatted with ToString, and a null
            // FirstName or CreateDate is stored as a null value. The collection initializer calls
            // Add, so the five keys must stay distinct or construction throws.
            MetaData = new Dictionary<string,string>
            {
                {"Name", player.FirstName},
                {"Level", player.Level.SlotLevel.Value.ToString()},
                {"Experience", player.TotalXP.SlotExperience.Value.ToString()},
                {"Bankroll", player.Credits.ToString()},
                {"Create Date", player.CreateDate},
            };
        }
	}
}
