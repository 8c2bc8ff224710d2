/*
 * Holds game preview data from JSON: a string-keyed map of preview instances and a stickers
 * container. Each instance carries a number of preview seconds, a show-dialog flag and dialog
 * details such as client type, description and a show-only-once flag. Assigning the seconds stamps
 * the instance with the local time, so the received count is always paired with the moment it
 * arrived.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	[JsonObject("game_preview", MemberSerialization = MemberSerialization.OptIn)]
	public class HSGamePreviewModel : SGRecordKeyObject
	{
		public HSGamePreviewModel() {}

		[JsonProperty("instances")]
		public Dictionary<string,HSPreviewInstanceModel> PreviewInstances {get; private set;}

		[JsonProperty("stickers")]
		public HSStickersContainerModel Stickers{get; private set;}

		/// <summary>
		/// Has no JsonProperty attribute, so opt-in serialization never reads or writes it; it is
		/// client-side state only.
		/// </summary>
		public bool sendGamePreviewRefresh {get; set;}
	}

	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSPreviewInstanceModel : SGRecord
	{		
		public HSPreviewInstanceModel() {}

		[JsonProperty("preview_seconds")]
		public int Preview_Seconds 
		{
			get
			{
				return m_previewSeconds;
			}
			// DateTime.Now is local time, not UTC, and it is taken at the moment Json.NET (or the
			// class) assigns the value.
			private set
			{
				m_previewSeconds = value;
				TimeStamp = DateTime.Now;
			}
		}

		[JsonProperty("show_dialog")]
		public bool ShowDialog {get; set;}

		[JsonProperty("dialog")]
		public HSPreviewDialogInstanceModel Dialog {get; private set;}

		private int m_previewSeconds;
		public DateTime TimeStamp;	

		/// <summary>
		/// Not serialized; this is client-side timer state.
		/// </summary>
		public float timerCompleteTime {get; set;}	
	}

	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSPreviewDialogInstanceModel : SGRecord
	{
		public HSPreviewDialogInstanceModel() {}

		[JsonProperty("client_type")]
		public string ClientType {get; private set;}
		[JsonProperty("description")]
		public string Description {get; private set;}
		[JsonProperty("show_only_once")]
		public bool ShowOnlyOnce {get; private set;}
	}
}
