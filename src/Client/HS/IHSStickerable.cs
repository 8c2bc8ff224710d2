/*
 * Describes a sticker target: id, disabled flag, disabled asset name and postfix.
 */
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.HS
{
	public interface IHSStickerable
	{
		int GetID();
		bool Disabled();
		string GetDisabledStickerAssetName();
		string GetStickerPostFix();
	}
}
