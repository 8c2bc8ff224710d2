using System;
using System.IO;
using System.Threading;
using ThreadPriority = System.Threading.ThreadPriority;

namespace RENNOTIA.Client
{
	/// <summary>
	/// One compression job of a compression service, run on a worker thread that the subclass
	/// starts in StartRequest. The service calls Update every frame on the main thread: the first
	/// call starts the job and reports OnStart; later calls report progress, then OnError (and drop
	/// the job through the manager's Cancel) or, once the thread has ended, hand the job to the
	/// manager's OnComplete. While Paused, nothing is reported. The worker sets Progress and
	/// Exception; callbacks only ever run on the main thread.
	/// </summary>
	internal abstract class SGCompressionRequest : ISGCompressionRequest
	{
		private float m_progress;
		private Exception m_exception;
		private float m_reportedProgress;
		private bool m_started;
		private bool m_finished;

		internal SGCompressionRequest(ISGCompressionRequestManager parent, Stream src, Stream dst, ISGCompressionStartedDelegate onStart, ISGCompressionProgressDelegate onProgress, ISGCompressionCompleteDelegate onComplete, ISGCompressionErrorDelegate onError, ThreadPriority priority)
		{
			this.Parent = parent;
			this.Source = src;
			this.Destination = dst;
			this.OnStart = onStart;
			this.OnProgress = onProgress;
			this.OnComplete = onComplete;
			this.OnError = onError;
			this.Priority = priority;
		}

		protected ISGCompressionRequestManager Parent { get; private set; }

		public Stream Source { get; private set; }

		public Stream Destination { get; private set; }

		public ISGCompressionStartedDelegate OnStart { get; private set; }

		public ISGCompressionProgressDelegate OnProgress { get; private set; }

		public ISGCompressionCompleteDelegate OnComplete { get; private set; }

		public ISGCompressionErrorDelegate OnError { get; private set; }

		public bool Paused { get; set; }

		/// <summary>
		/// The worker thread; StartRequest leaves it null when the job could not start.
		/// </summary>
		protected Thread Thread { get; set; }

		protected ThreadPriority Priority { get; private set; }

		/// <summary>
		/// 0 to 1, set by the worker.
		/// </summary>
		protected float Progress
		{
			get
			{
				return Volatile.Read(ref this.m_progress);
			}
			set
			{
				Volatile.Write(ref this.m_progress, value);
			}
		}

		/// <summary>
		/// Set by the worker when the job fails.
		/// </summary>
		public Exception Exception
		{
			get
			{
				return Volatile.Read(ref this.m_exception);
			}
			protected set
			{
				Volatile.Write(ref this.m_exception, value);
			}
		}

		/// <summary>
		/// Starts the worker and returns the size the job reports to OnStart.
		/// </summary>
		protected abstract long StartRequest();

		public void Update()
		{
			if (this.m_finished)
			{
				return;
			}
			if (!this.m_started)
			{
				this.m_started = true;
				long size = this.StartRequest();
				if (this.Thread == null)
				{
					// StartRequest has reported its own failure.
					this.m_finished = true;
					this.Parent.Cancel(this.Source);
					return;
				}
				// A background worker never keeps the process alive.
				this.Thread.IsBackground = true;
				if (this.OnStart != null)
				{
					this.OnStart(this.Source, this.Destination, size);
				}
				return;
			}
			if (this.Paused)
			{
				return;
			}
			// Read before Exception and Progress, so a worker that has ended has published both.
			bool ended = !this.Thread.IsAlive;
			Exception exception = this.Exception;
			if (exception != null)
			{
				this.m_finished = true;
				if (this.OnError != null)
				{
					this.OnError(this.Source, this.Destination, exception);
				}
				this.Parent.Cancel(this.Source);
				return;
			}
			float progress = ended ? 1f : this.Progress;
			if (progress > this.m_reportedProgress)
			{
				this.m_reportedProgress = progress;
				if (this.OnProgress != null)
				{
					this.OnProgress(this.Source, this.Destination, progress);
				}
			}
			if (ended)
			{
				this.m_finished = true;
				this.Parent.OnComplete(this);
			}
		}

		/// <summary>
		/// Lets go of the worker once the manager is done with the job.
		/// </summary>
		public void Close()
		{
			this.m_finished = true;
			this.Thread = null;
		}

		/// <summary>
		/// Stops all reporting. A managed thread cannot be aborted, so a running worker finishes its
		/// pass in the background and its result is ignored.
		/// </summary>
		public void Cancel()
		{
			this.m_finished = true;
		}
	}
}
