/*
 * Describes a sticker holder with an id that accepts a list of sticker models.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public interface IHSStickerController
	{
		int ID { get; }
		void AddStickers(List<HSStickerModel> stickers);
	}
}
