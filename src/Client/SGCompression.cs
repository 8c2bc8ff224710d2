/*
 * Defines how stream compression jobs are requested and tracked. A caller hands the service a
 * source and destination stream, optional start, progress, complete and error callbacks, and a
 * thread priority that defaults to Normal. Each job is a request that can be paused, updated,
 * closed or cancelled, and it keeps the last exception. Jobs are identified by their source
 * stream, which IsProcessing and Cancel take, while a request manager lets a request report
 * completion or cancel work by stream.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using UnityEngine;
using UnityEngine.Events;
using RENNOTIA.Core;
using ThreadPriority = System.Threading.ThreadPriority;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Every callback receives the source and destination streams first; start and complete add a
	/// long size, progress a float and error the exception.
	/// </summary>
	public delegate void ISGCompressionStartedDelegate(Stream src, Stream dst, long size);
	public delegate void ISGCompressionProgressDelegate(Stream src, Stream dst, float progress);
	public delegate void ISGCompressionCompleteDelegate(Stream src, Stream dst, long size);
	public delegate void ISGCompressionErrorDelegate(Stream src, Stream dst, Exception e);

	/// <summary>
	/// One compression or decompression job, exposing its two streams, its callbacks, the last
	/// exception and a settable pause flag.
	/// </summary>
	public interface ISGCompressionRequest
	{
		Stream Source { get; }
		Stream Destination { get; }
		Exception Exception { get; }
		bool Paused { get; set; }
		ISGCompressionStartedDelegate OnStart { get; }
		ISGCompressionProgressDelegate OnProgress { get; }
		ISGCompressionCompleteDelegate OnComplete { get; }
		ISGCompressionErrorDelegate OnError { get; }
		void Update();
		void Close();
		void Cancel();
	}

	/// <summary>
	/// Internal by default, since it has no access modifier, so code outside the assembly cannot
	/// implement or call it.
	/// </summary>
	interface ISGCompressionRequestManager
	{
		void Cancel(Stream str);
		void OnComplete(ISGCompressionRequest request);
	}

	public interface ISGCompressionService : IDisposable, ISGLogging, ISGMonoBehaviourService, ISGService, ISGMonoBehaviour, ISGJsonReference
	{
		string	FileExtension { get; }

		/// <summary>
		/// Optional with DefaultParameterValue is the attribute form of default arguments, so
		/// callers may omit every callback and the priority.
		/// </summary>
		void	Compress(
							Stream src,
							Stream dst,
							[Optional, DefaultParameterValue(null)]
							ISGCompressionStartedDelegate onStart,
							[Optional, DefaultParameterValue(null)]
							ISGCompressionProgressDelegate onProgress,
							[Optional, DefaultParameterValue(null)]
							ISGCompressionCompleteDelegate onComplete,
							[Optional, DefaultParameterValue(null)]
							ISGCompressionErrorDelegate onError,
							[Optional, DefaultParameterValue(ThreadPriority.Normal)]
							ThreadPriority priority);

		void	Decompress(
							Stream src,
							Stream dst,
							[Optional, DefaultParameterValue(null)]
							ISGCompressionStartedDelegate onStart,
							[Optional, DefaultParameterValue(null)]
							ISGCompressionProgressDelegate onProgress,
							[Optional, DefaultParameterValue(null)]
							ISGCompressionCompleteDelegate onComplete,
							[Optional, DefaultParameterValue(null)]
							ISGCompressionErrorDelegate onError,
							[Optional, DefaultParameterValue(ThreadPriority.Normal)]
							ThreadPriority priority);

		/// <summary>
		/// These take the source stream, so the same source passed to Compress or Decompress is
		/// what identifies the job.
		/// </summary>
		bool	IsProcessing(Stream src);
		void	Cancel(Stream src);
		void	CancelAll();
	}
}
