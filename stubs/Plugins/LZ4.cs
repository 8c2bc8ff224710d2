// Stands in for lz4net's LZ4.LZ4Stream: an adapter over K4os.Compression.LZ4.Streams. It reads and
// writes the LZ4 frame format (not lz4net's chunk format), and leaves the inner stream open, as the
// callers own it.
using System.IO;
using K4os.Compression.LZ4;
using K4Stream = K4os.Compression.LZ4.Streams.LZ4Stream;

namespace LZ4
{
	public enum LZ4StreamMode { Compress, Decompress }

	public class LZ4Stream : Stream
	{
		private readonly Stream m_coder;

		public LZ4Stream(Stream innerStream, LZ4StreamMode mode, bool highCompression = false, int blockSize = 1024 * 1024)
		{
			m_coder = mode == LZ4StreamMode.Compress
				? (Stream)K4Stream.Encode(innerStream, new K4os.Compression.LZ4.Streams.LZ4EncoderSettings { BlockSize = blockSize, CompressionLevel = highCompression ? LZ4Level.L09_HC : LZ4Level.L00_FAST }, true)
				: K4Stream.Decode(innerStream, null, true);
		}

		public override bool CanRead { get { return m_coder.CanRead; } }
		public override bool CanWrite { get { return m_coder.CanWrite; } }
		public override bool CanSeek { get { return false; } }
		public override long Length { get { throw new System.NotSupportedException(); } }
		public override long Position { get { return m_coder.Position; } set { throw new System.NotSupportedException(); } }
		public override int Read(byte[] buffer, int offset, int count) { return m_coder.Read(buffer, offset, count); }
		public override void Write(byte[] buffer, int offset, int count) { m_coder.Write(buffer, offset, count); }
		public override void Flush() { m_coder.Flush(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new System.NotSupportedException(); }
		public override void SetLength(long value) { throw new System.NotSupportedException(); }

		protected override void Dispose(bool disposing)
		{
			if (disposing) { m_coder.Dispose(); }
			base.Dispose(disposing);
		}
	}
}
