/*
 * Maps the sticker type chosen on this component to a fixed name string for its position.
 */
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
	public class HSStickerTypeController : HSMonoBehaviour
	{
		public StickerType type;

		public enum StickerType
		{
			DisableSlotIconSticker,
			LockSlotIconSticker,
			JackpotSlotIconSticker,
			SlotTopperSticker,
		}

		public string GetTagName ()
		{
			switch (type) {
			case  StickerType.DisableSlotIconSticker:
				return "DisableSlotIconStickerPosition";

			case  StickerType.LockSlotIconSticker:
				return "LockSlotIconStickerPosition";

			case  StickerType.JackpotSlotIconSticker:
				return "JackpotSlotIconStickerPosition";

			case  StickerType.SlotTopperSticker:
				return "SlotTopperStickerPosition";
			}
			// Reached only for values outside the enum, such as a cast integer. Callers then get
			// an empty string.
			return string.Empty;
		}

	}
}
