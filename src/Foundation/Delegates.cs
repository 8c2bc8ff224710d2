using System;
using System.IO;

namespace RENNOTIA.Foundation
{
    /// <summary>
    /// A delegate that is called when the compression starts.
    /// </summary>
    public delegate void CompressionStartedDelegate(Stream src, Stream dst, long size);

    /// <summary>
    /// A delegate that is periodically called while compression is going on.
    /// </summary>
    public delegate void CompressionProgressDelegate(Stream src, Stream dst, float progress);

    /// <summary>
    /// A delegate that is called when the compression is complete.
    /// </summary>
    public delegate void CompressionCompleteDelegate(Stream src, Stream dst, long size);

    /// <summary>
    /// A delegate that is called when an error is occurred during compression.
    /// </summary>
    public delegate void CompressionErrorDelegate(Stream src, Stream dst, Exception e);
}
