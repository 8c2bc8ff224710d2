using System.IO;
namespace RENNOTIA.Client
{
	/// <summary>
	/// Writing or reading a bundle's file failed, for example on a full disk.
	/// </summary>
	public class SGAssetIoException : SGAssetException
	{
		public SGAssetIoException(string bundle, IOException inner) : base(bundle, "Asset bundle \"" + bundle + "\" caused an IO error: " + inner.Message, inner)
		{
		}
	}
}
