/*
 * Provides stream compression through two back ends, LZMA from the 7-Zip SDK and LZ4, behind the
 * ISGCompressionService calls Compress, Decompress, Cancel and IsProcessing. On the LZMA path,
 * each request runs on its own worker thread. SG7zipCompressionService stores each request under
 * its source stream in the base class's Requests map, and the base Update calls Update on every
 * mapped request. When a request finishes, the manager's OnComplete fires the callback, drops the
 * map entry and closes the request. The LZ4 service instead pushes requests into two action queues
 * that run as coroutines and handle 1 MiB blocks. Both services key requests by source stream, so
 * a second request on a stream that is still mapped makes Dictionary.Add throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using SevenZip.Sdk;
using SevenZip.Sdk.Compression.Lzma;
using UnityEngine;
using ThreadPriority = System.Threading.ThreadPriority;




#region Legacy 

namespace RENNOTIA.Client
{
	/// <summary>
	/// Writes the layout that SG7ZipDecompressRequest reads back: the encoder's coder properties,
	/// then the source length as 8 bytes, then the coded data.
	/// </summary>
	internal class SG7ZipCompressRequest : SG7ZipRequest
	{
		internal SG7ZipCompressRequest(ISGCompressionRequestManager parent, Stream src, Stream dst, ISGCompressionStartedDelegate onStart, ISGCompressionProgressDelegate onProgress, ISGCompressionCompleteDelegate onComplete, ISGCompressionErrorDelegate onError, ThreadPriority priority) : base(parent, src, dst, onStart, onProgress, onComplete, onError, priority)
		{
		}

		private Encoder Coder
		{
			get;
			set;
		}

		/// <summary>
		/// Creates a fresh encoder and starts the worker thread at the already bounded priority,
		/// returning the source length without waiting for the thread.
		/// </summary>
		protected override long StartRequest()
		{
			Coder = new Encoder();
			Thread = new Thread(DoCompress);
			Thread.Priority = Priority;
			Thread.Start();

			return Source.Length;
		}

		/// <summary>
		/// Progress is input bytes consumed over the source length; e.g. 256 KiB read from a 1 MiB
		/// source gives 0.25.
		/// </summary>
		public override void SetProgress(long inSize, long outSize)
		{
			Progress = (float)((double)inSize / (ulong)Source.Length);
		}

		/// <summary>
		/// Runs on the worker thread. The header is written before the try block, so a failure
		/// while writing it is not caught here. A coding failure is stored in Exception when an
		/// error callback exists, and without one it is rethrown on the worker thread.
		/// </summary>
		private void DoCompress()
		{
			Coder.WriteCoderProperties(Destination);
			Destination.Write(BitConverter.GetBytes(Source.Length), 0, 8);
	            
			try
			{
				// Passing this as the progress sink makes the encoder call SetProgress while it
				// works; -1 gives the output size as unknown.
				Coder.Code(Source, Destination, Source.Length, -1L, this);
			}
			catch(Exception ex)
			{
				if (OnError == null)
				{
					throw ex;
				}
				Exception = ex;
			}
		}
	}



	/// <summary>
	/// Decodes the layout written by SG7ZipCompressRequest: 5 property bytes and an 8-byte size are
	/// read on the calling thread, then the remaining data is decoded on a worker thread.
	/// </summary>
	internal class SG7ZipDecompressRequest : SG7ZipRequest
	{
		internal SG7ZipDecompressRequest(ISGCompressionRequestManager parent, Stream src, Stream dst, ISGCompressionStartedDelegate onStart, ISGCompressionProgressDelegate onProgress, ISGCompressionCompleteDelegate onComplete, ISGCompressionErrorDelegate onError, ThreadPriority priority) : base(parent, src, dst, onStart, onProgress, onComplete, onError, priority)
		{
		}

		private Decoder Decoder
		{
			get;
			set;
		}

		private long DecompressedSize
		{
			get;
			set;
		}

		/// <summary>
		/// If the header cannot be read, no thread starts and 0 is returned, after the error
		/// callback has run; with no callback, the exception has already been thrown.
		/// </summary>
		protected override long StartRequest()
		{
			Decoder = new Decoder();

			long decompressedSize;
			if(ReadHeader(out decompressedSize))
			{
				DecompressedSize = decompressedSize;
				Thread = new Thread(DoDecompress);
				Thread.Priority = Priority;
				Thread.Start();
			}

			return decompressedSize;
		}

		/// <summary>
		/// Progress is output written over the size taken from the header; e.g. 3 MiB written of 12
		/// MiB gives 0.25.
		/// </summary>
		public override void SetProgress(long inSize, long outSize)
		{
			Progress = (float)((double)outSize / DecompressedSize);
		}

		private bool ReadHeader(out long decompressedSize)
		{
			decompressedSize = 0;
			var properties = new byte[5];
			// The first 5 bytes configure the decoder; a shorter source is reported through
			// OnError or thrown.
			if (Source.Read(properties, 0, 5) != 5)
			{
				var ex = new Exception("input .lzma is too short");
				if (OnError != null)
				{
					OnError(Source, Destination, ex);
				}
				else
				{
					throw ex;
				}

				return false;
			}

			Decoder.SetDecoderProperties(properties);
			decompressedSize = 0;
			// Assembles the size little-endian, shifting byte i by 8*i bits; bytes 00 01 00 00 00
			// 00 00 00 give 256. If the stream ends early, the read is reported as an error.
			for(var i = 0; i < 8; ++i)
			{
				var input = Source.ReadByte();
				if (input < 0)
				{
					var ex = new Exception("Can't Read 1");
					if (OnError != null)
					{
						OnError(Source, Destination, ex);
					}
					else
					{
						throw ex;
					}
					return false;
				}

				decompressedSize |= ((long)(byte)input) << (8 * i);
			}

			return true;
		}

		private void DoDecompress()
		{
			// Everything from the current position to the end of Source is treated as compressed
			// input, so Source must be seekable and positioned just past the header.
			long compressedSize = Source.Length - Source.Position;
			try
			{
				Decoder.Code(Source, Destination, compressedSize, DecompressedSize, this);
			}
			catch(Exception ex)
			{
				if (OnError == null)
				{
					throw ex;
				}
				Exception = ex;
			}
		}
	}



	/// <summary>
	/// Makes both LZMA requests an ICodeProgress so the 7-Zip coders can report to them through
	/// SetProgress.
	/// </summary>
	internal abstract class SG7ZipRequest : SGCompressionRequest, ICodeProgress
	{
		public abstract void SetProgress(long inSize, long outSize);

		internal SG7ZipRequest(ISGCompressionRequestManager parent, Stream src, Stream dst, ISGCompressionStartedDelegate onStart, ISGCompressionProgressDelegate onProgress, ISGCompressionCompleteDelegate onComplete, ISGCompressionErrorDelegate onError, ThreadPriority priority) : base(parent, src, dst, onStart, onProgress, onComplete, onError, priority)
		{
		}
	}


    
	[JsonObject(MemberSerialization.OptIn)]
	public class SG7zipCompressionService : SGBaseCompressionService, ISGCompressionRequestManager
	{
		/// <summary>
		/// Fires OnComplete with the destination length as the size, removes the source from
		/// Requests, and only then closes the request, so the callback runs before Close.
		/// </summary>
		void ISGCompressionRequestManager.OnComplete(ISGCompressionRequest request)
		{
			if(request.OnComplete != null)
			{
				request.OnComplete(request.Source, request.Destination, request.Destination.Length);
			}
			Requests.Remove(request.Source);
			request.Close();
		}

		/// <summary>
		/// The requested priority is clamped between the configured minimum and maximum before the
		/// request is built.
		/// </summary>
		public override void Compress(Stream src, Stream dst, ISGCompressionStartedDelegate onStart = null, ISGCompressionProgressDelegate onProgress = null, ISGCompressionCompleteDelegate onComplete = null, ISGCompressionErrorDelegate onError = null, ThreadPriority priority = ThreadPriority.Normal)
		{
			Requests.Add(src, new SG7ZipCompressRequest(this, src, dst, onStart, onProgress, onComplete, onError, BoundPriority(priority)));
		}

		public override void Decompress(Stream src, Stream dst, ISGCompressionStartedDelegate onStart = null, ISGCompressionProgressDelegate onProgress = null, ISGCompressionCompleteDelegate onComplete = null, ISGCompressionErrorDelegate onError = null, ThreadPriority priority = ThreadPriority.Normal)
		{
			Requests.Add(src, new SG7ZipDecompressRequest(this, src, dst, onStart, onProgress, onComplete, onError, BoundPriority(priority)));
		}
	}



	/// <summary>
	/// Adds no state of its own; the separate type lets compress and decompress requests go to
	/// their own typed queues.
	/// </summary>
	internal class SGLZ4CompressRequest : SGLZ4Request
	{
		internal SGLZ4CompressRequest(Stream src, Stream dst, ISGCompressionStartedDelegate onStart, ISGCompressionProgressDelegate onProgress, ISGCompressionCompleteDelegate onComplete, ISGCompressionErrorDelegate onError) : base(src, dst, onStart, onProgress, onComplete, onError)
		{
		}
	}



	/// <summary>
	/// The settings are opt-in JSON fields. Both parallel counts default to -1 and are passed
	/// unchanged to SGAsyncActionQueue, which decides what that value means.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGLZ4CompressionService : SGMonoBehaviourService, ISGCompressionService
	{
		/// <summary>
		/// 1 MiB (1,048,576 bytes), used both as the read buffer size and as the LZ4 stream block
		/// size.
		/// </summary>
		private const int BLOCK_SIZE = 1024 * 1024;


		[JsonProperty("fileExtension")]
		private string mFileExtension;

		[JsonProperty("parallel_compressions")]
		private int m_parallelCompressions = -1;

		[JsonProperty("parallel_decompressions")]
		private int m_parallelDecompressions = -1;




		//! Zero-argument constructor needed to create through Activator
		public SGLZ4CompressionService() : base()
		{}




		protected int ParallelCompressions
		{
			get
			{
				return m_parallelCompressions;
			}
		}

		protected int ParallelDecompressions
		{
			get
			{
				return m_parallelDecompressions;
			}
		}

		private SGAsyncActionQueue<SGLZ4CompressRequest> CompressQueue
		{
			get; 
			set;
		}

		private SGAsyncActionQueue<SGLZ4DecompressRequest> DecompressQueue
		{
			get; 
			set;
		}

		/// <summary>
		/// Maps source streams to queued requests for IsProcessing and Cancel; each coroutine
		/// removes its entry when its request finishes.
		/// </summary>
		private Dictionary<Stream, SGLZ4Request> Request
		{
			get; 
			set;
		}

		/// <summary>
		/// The queues and the map are created only here, so Compress, Decompress, IsProcessing and
		/// Cancel need StartService to have run first.
		/// </summary>
		public override void StartService()
		{
			base.StartService();

			CompressQueue = new SGAsyncActionQueue<SGLZ4CompressRequest>(DoCompress, ParallelCompressions);
			DecompressQueue = new SGAsyncActionQueue<SGLZ4DecompressRequest>(DoDecompress, ParallelDecompressions);
			Request = new Dictionary<Stream, SGLZ4Request>();
		}

		/// <summary>
		/// Reads Src in chunks into a reused buffer and writes each chunk to an LZ4 stream that
		/// wraps Dst.
		/// </summary>
		internal IEnumerator DoCompress(SGLZ4CompressRequest request)
		{
			var block = new byte[BLOCK_SIZE];
			long length = request.Src.Length;
			long position = 0;
			int blockOffset = 0;
			Exception ex = null;
            
			using (var coder = new LZ4.LZ4Stream(request.Dst, LZ4.LZ4StreamMode.Compress, true, BLOCK_SIZE))
			{

				request.Processing = true;
				if (request.OnStart != null)
				{
					request.OnStart(request.Src, request.Dst, length);
				}

				// Stops on cancel, on the first exception, or once length bytes have been counted.
				// The loop yields only while the request is paused, so an unpaused source is
				// compressed within a single coroutine step.
				while(!request.Cancelled && ex == null && position < length)
				{
					try
					{
						var bytesRead = request.Src.Read(block, blockOffset, (int)Math.Min(length - position, BLOCK_SIZE - blockOffset));
						coder.Write(block, blockOffset, bytesRead);
						// blockOffset advances through the buffer and wraps to 0 at BLOCK_SIZE, so
						// a read never runs past the buffer; e.g. reads of 600,000 and then
						// 448,576 bytes bring it back to 0.
						blockOffset = (blockOffset + bytesRead) % BLOCK_SIZE;
						position += bytesRead;
						if (request.OnProgress != null)
						{
							request.OnProgress(request.Src, request.Dst, (float)position/length);
						}
					}
					catch(Exception e)
					{
						ex = e;
					}

					while(request.Paused)
					{
						yield return null;
					}
				}

				// Cleanup and callbacks run inside the using block, before the LZ4 stream is
				// disposed. A cancelled request still gets OnComplete with the full source length,
				// and with no error callback the exception is thrown out of the coroutine.
				request.Processing = false;
				Request.Remove(request.Src);
				if (ex != null)
				{
					if (request.OnError == null)
					{
						throw ex;
					}
					request.OnError(request.Src, request.Dst, ex);
				}
				else if (request.OnComplete != null)
				{
					request.OnComplete(request.Src, request.Dst, length);
				}
			}
		}

		/// <summary>
		/// Reads decoded blocks from an LZ4 stream over Src and copies them to Dst until a read
		/// returns 0. Progress divides decoded bytes by the compressed source length, so 4 MiB
		/// decoded from a 1 MiB source reports 4.0.
		/// </summary>
		internal IEnumerator DoDecompress(SGLZ4DecompressRequest request)
		{
			var block = new byte[BLOCK_SIZE];
			long length = request.Src.Length;
			long position = 0;
			int bytesRead = 0;
			Exception ex = null;

			request.Processing = true;
			if (request.OnStart != null)
			{
				request.OnStart(request.Src, request.Dst, length);
			}

			using (var coder = new LZ4.LZ4Stream(request.Src, LZ4.LZ4StreamMode.Decompress, true, BLOCK_SIZE))
			{
				do
				{
					try
					{
						bytesRead = coder.Read(block, 0, BLOCK_SIZE);
						if (bytesRead > 0)
						{
							request.Dst.Write(block, 0, bytesRead);
							position += bytesRead;
							if (request.OnProgress != null)
							{
								request.OnProgress(request.Src, request.Dst, (float)position/length);
							}

						}
					}
					catch(Exception e)
					{
						ex = e;
					}

					// While paused, it yields one frame per block and then continues, even if the
					// request is still paused.
					if (request.Paused)
					{
						yield return null;
					}
				} while (!request.Cancelled && ex == null && bytesRead > 0);
			}

			// Unlike compression, the callbacks here run after the LZ4 stream has been disposed.
			request.Processing = false;
			Request.Remove(request.Src);
			if (ex != null)
			{
				if (request.OnError == null)
				{
					throw ex;
				}
				request.OnError(request.Src, request.Dst, ex);
			}
			else if (request.OnComplete != null)
			{
				request.OnComplete(request.Src, request.Dst, length);
			}
		}

		//! Do LZ4 decompress synchronously
		internal void DoDecompressSync(SGLZ4DecompressRequest request)
		{
			var block = new byte[BLOCK_SIZE];
			long length = request.Src.Length;
			long position = 0;
			int bytesRead = 0;
			Exception ex = null;

			request.Processing = true;
			if (request.OnStart != null)
			{
				request.OnStart(request.Src, request.Dst, length);
			}

			// The positions are saved and restored before decoding; the outer loop runs its body
			// exactly once, and an exception breaks out of the inner loop.
			var _tempSrc_position = request.Src.Position;
			var tmpDst_position = request.Dst.Position;

			using (var coder = new LZ4.LZ4Stream(request.Src, LZ4.LZ4StreamMode.Decompress, true, BLOCK_SIZE))
			{
				int _loop = 0;
				while (_loop < 1)
				{
					request.Src.Position = _tempSrc_position;
					request.Dst.Position = tmpDst_position;
					do
					{
						try
						{
							bytesRead = coder.Read(block, 0, BLOCK_SIZE);
							if (bytesRead > 0)
							{
								request.Dst.Write(block, 0, bytesRead);
								position += bytesRead;
								if (request.OnProgress != null)
								{
									request.OnProgress(request.Src, request.Dst, (float)position / length);
								}
							}
						}
						catch (Exception e)
						{
							ex = e;
							break;
						}
					} while (!request.Cancelled && ex == null && bytesRead > 0);
					++_loop;
				}
			}

			// No map entry is removed because DecompressSync never adds one.
			request.Processing = false;
			if (ex != null)
			{
				if (request.OnError == null)
				{
					throw ex;
				}
				request.OnError(request.Src, request.Dst, ex);
			}
			else if (request.OnComplete != null)
			{
				request.OnComplete(request.Src, request.Dst, length);
			}
		}

		/// <summary>
		/// Registers the request under src, queues it, and starts the queue coroutine when the
		/// queue is not running.
		/// </summary>
		public void Compress(Stream src, Stream dst, ISGCompressionStartedDelegate onStart = null, ISGCompressionProgressDelegate onProgress = null, ISGCompressionCompleteDelegate onComplete = null, ISGCompressionErrorDelegate onError = null, ThreadPriority priority = ThreadPriority.Normal)
		{
			var request = new SGLZ4CompressRequest(src, dst, onStart, onProgress, onComplete, onError);
			Request.Add(src, request);
			CompressQueue.Push(request);

			if (!CompressQueue.Running)
			{
				StartCoroutine(CompressQueue.Start());
			}
		}

		public void Decompress(Stream src, Stream dst, ISGCompressionStartedDelegate onStart = null, ISGCompressionProgressDelegate onProgress = null, ISGCompressionCompleteDelegate onComplete = null, ISGCompressionErrorDelegate onError = null, ThreadPriority priority = ThreadPriority.Normal)
		{
			var request = new SGLZ4DecompressRequest(src, dst, onStart, onProgress, onComplete, onError);
			Request.Add(src, request);
			DecompressQueue.Push(request);

			if (!DecompressQueue.Running)
			{
				StartCoroutine(DecompressQueue.Start());
			}
		}

		//! Do LZ4 decompress synchronously, no thread involved
		public void DecompressSync(Stream src, Stream dst, ISGCompressionStartedDelegate onStart = null, ISGCompressionProgressDelegate onProgress = null, ISGCompressionCompleteDelegate onComplete = null, ISGCompressionErrorDelegate onError = null)
		{
			// Runs on the caller's thread and returns after the callbacks; the request never
			// enters the map, so IsProcessing and Cancel cannot see it.
			var request = new SGLZ4DecompressRequest(src, dst, onStart, onProgress, onComplete, onError);
			DoDecompressSync(request);
		}

		/// <summary>
		/// Returns Processing, which is true only while a coroutine is working on the request; a
		/// request that is queued but not started gives false.
		/// </summary>
		public bool IsProcessing(Stream src)
		{
			SGLZ4Request request;
			if(Request.TryGetValue(src, out request))
			{
				return request.Processing;
			}
			return false;
		}

		/// <summary>
		/// Cancellation only sets a flag that the coroutine checks between blocks; finished
		/// requests are removed from the map by their coroutine.
		/// </summary>
		public void Cancel(Stream src)
		{
			SGLZ4Request request;
			if (Request.TryGetValue(src, out request))
			{
				request.Cancelled = true;
			}
		}

		/// <summary>
		/// Only sets the flags; entries leave the map as their coroutines finish.
		/// </summary>
		public void CancelAll()
		{
			foreach(var request in Request)
			{
				request.Value.Cancelled = true;
			}
		}
        
		public string FileExtension
		{
			get
			{
				return mFileExtension;
			}
		}
	}



	internal class SGLZ4DecompressRequest : SGLZ4Request
	{
		internal SGLZ4DecompressRequest(Stream src, Stream dst, ISGCompressionStartedDelegate onStart, ISGCompressionProgressDelegate onProgress, ISGCompressionCompleteDelegate onComplete, ISGCompressionErrorDelegate onError) : base(src, dst, onStart, onProgress, onComplete, onError)
		{
		}
	}



	/// <summary>
	/// Holds one LZ4 job's streams and callbacks plus three flags: the coroutines set Processing
	/// and read Paused and Cancelled between blocks.
	/// </summary>
	public abstract class SGLZ4Request
	{
		protected SGLZ4Request(Stream src, Stream dst, ISGCompressionStartedDelegate onStart, ISGCompressionProgressDelegate onProgress, ISGCompressionCompleteDelegate onComplete, ISGCompressionErrorDelegate onError)
		{
			Src = src;
			Dst = dst;
			OnStart = onStart;
			OnProgress = onProgress;
			OnComplete = onComplete;
			OnError = onError;
		}

		public Stream Src
		{
			get;
			private set;
		}

		public Stream Dst
		{
			get;
			private set;
		}

		public ISGCompressionStartedDelegate OnStart
		{
			get;
			private set;
		}

		public ISGCompressionProgressDelegate OnProgress
		{
			get;
			private set;
		}

		public ISGCompressionCompleteDelegate OnComplete
		{
			get;
			private set;
		}

		public ISGCompressionErrorDelegate OnError
		{
			get;
			private set;
		}

		public bool Processing
		{
			get;
			set;
		}

		public bool Paused
		{
			get;
			set;
		}

		public bool Cancelled
		{
			get;
			set;
		}
	}




	//! Base compression service
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGBaseCompressionService : SGMonoBehaviourService, ISGCompressionService
	{
		[JsonProperty("minimumThreadPriority")]
		private ThreadPriority m_minimumThreadPriority;

		[JsonProperty("maximumThreadPriority")]
		private ThreadPriority m_maximumThreadPriority;

		[JsonProperty("fileExtension")]
		private string mFileExtension;

		/// <summary>
		/// Keyed by source stream. IsProcessing tests only whether a key is present, so a request
		/// counts from Compress or Decompress until it completes or is cancelled.
		/// </summary>
		private Dictionary<Stream, ISGCompressionRequest> m_requests = new Dictionary<Stream, ISGCompressionRequest>();

		//! Does compression, method is asynchronous
		public abstract void Compress(Stream src, Stream dst, ISGCompressionStartedDelegate onStart = null, ISGCompressionProgressDelegate onProgress = null, ISGCompressionCompleteDelegate onComplete = null, ISGCompressionErrorDelegate onError = null, ThreadPriority priority = ThreadPriority.Normal);

		//! Implementation needs to do the decompress
		public abstract void Decompress(Stream src, Stream dst, ISGCompressionStartedDelegate onStart = null, ISGCompressionProgressDelegate onProgress = null, ISGCompressionCompleteDelegate onComplete = null, ISGCompressionErrorDelegate onError = null, ThreadPriority priority = ThreadPriority.Normal);

        
		protected ThreadPriority MinimumThreadPriority
		{
			get
			{
				return m_minimumThreadPriority;
			}

			private set
			{
				m_minimumThreadPriority = value;
			}
		}

		protected ThreadPriority MaximumThreadPriority
		{
			get
			{
				return m_maximumThreadPriority;
			}

			private set
			{
				m_maximumThreadPriority = value;
			}
		}

		//! Dictionary mapping streams to their associated requests
		protected Dictionary<Stream, ISGCompressionRequest> Requests
		{
			get
			{
				return m_requests;
			}

			set
			{
				m_requests = value;
			}
		}

		//! Gets file extension to use for this format
		public string FileExtension
		{
			get
			{
				return mFileExtension;
			}

			private set
			{
				mFileExtension = value;
			}
		}


		/// <summary>
		/// Returns true if specified source stream is processing, otherwise false.
		/// </summary>
		public bool IsProcessing(Stream src)
		{
			return Requests.ContainsKey(src);
		}

		//! Cancels the decompress/compress for the stream
		public void Cancel(Stream src)
		{
			// Cancels the request and removes its entry at once instead of waiting for completion.
			if (Requests.ContainsKey(src))
			{
				var request = Requests[src];
				request.Cancel();
				Requests.Remove(src);
			}
		}

		//! Cancels all pending compress/decompress requests
		public void CancelAll()
		{
			// Each Cancel removes one key, so the loop ends; a foreach over Keys would fail
			// because the dictionary changes while it runs.
			while(Requests.Count > 0)
			{
				Cancel(Requests.Keys.First());
			}
		}

		//! Do update calls for any pending requests
		protected void Update()
		{
			if (Requests != null && Requests.Count > 0)
			{
				// Iterates a copy, so entries removed from Requests during an Update call do not
				// break the loop.
				var requests = new List<ISGCompressionRequest>(Requests.Values);
				foreach (var request in requests)
				{
					request.Update();
				}
			}
		}

		//! Pause any outstanding requests
		protected void OnApplicationPause(bool pauseStatus)
		{
			if(Requests != null)
			{
				// Applies the application's pause state to every tracked request.
				foreach(var request in Requests.Values)
				{
					request.Paused = pauseStatus;
				}
			}
		}

		//! Cancel all outstanding requests
		protected void OnApplicationQuit()
		{
			CancelAll();
		}

		/// <summary>
		/// ThreadPriority runs from Lowest 0 to Highest 4; with minimum BelowNormal and maximum
		/// AboveNormal, Lowest becomes BelowNormal and Highest becomes AboveNormal. If the minimum
		/// exceeds the maximum, the maximum wins, and with neither configured every request runs at
		/// Lowest.
		/// </summary>
		protected ThreadPriority BoundPriority(ThreadPriority priority)
		{
			var lowerBoundedPriority = (ThreadPriority)Math.Max((int)priority, (int)MinimumThreadPriority);
			// Then lowers it to at most the maximum setting.
			return (ThreadPriority)Math.Min((int)lowerBoundedPriority, (int)MaximumThreadPriority);
		}
	}
}

#endregion
