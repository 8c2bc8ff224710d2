// Stands in for the LZMA SDK's SevenZip.Sdk namespace: a namespace shim over SharpSevenZip's fully
// managed port of the same SDK (SharpSevenZip.Sdk...), whose classes have the same members.
namespace SevenZip.Sdk
{
	public interface ICodeProgress : SharpSevenZip.Sdk.ICodeProgress { }
}

namespace SevenZip.Sdk.Compression.Lzma
{
	public class Encoder : SharpSevenZip.Sdk.Compression.Lzma.Encoder { }

	public class Decoder : SharpSevenZip.Sdk.Compression.Lzma.Decoder { }
}
