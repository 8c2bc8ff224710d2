/*
 * Lets a sticker object receive its parameters model through one setter call.
 */
namespace RENNOTIA.Client.HS
{
	public interface IHSStickerObjectController
	{
		void SetParameters(HSStickerParametersModel parameters);
	}
}
