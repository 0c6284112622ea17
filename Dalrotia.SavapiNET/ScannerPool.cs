using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Collections.Generic;
using Utilizr.Logging;
using System.Threading;
using Resources;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// One worker thread per agent takes paths from the shared queue and scans them with its own
	/// scanner.
	/// </summary>
	public class ScannerAgent : IDisposable
	{
		public const string StopTag = "STOP#1EC6500B-1D3C-49C1-A5CF-4ED62C4BF78E";

		private readonly BlockingCollection<string> source;

		private readonly IScanner scanner;
		private readonly Action scanned;
		private Thread thread;

		public ScannerAgent(BlockingCollection<string> source, IScanner scanner, Action scanned = null)
		{
			this.scanner = scanner;
			this.source = source;
			this.scanned = scanned;
		}

		public void Start()
		{
			thread = new Thread(new ThreadStart(() =>
			{
				while (true)
				{
					// Take blocks while the queue is empty; the thread ends only when it dequeues
					// the stop marker.
					var file = source.Take();
					// Each agent consumes exactly one stop marker, so stopping n agents needs n
					// markers in the queue.
					if (file == StringTable.GetCachedString19())
					{
						// received Stop tag
						return;
					}

					scanner.ScanFile(file);
					scanned?.Invoke();
				}
			}));

			thread.Start();
        }

		public IScanner Scanner => scanner;

		public void Dispose()
		{
			// Join waits forever if no stop marker reaches this agent's thread.
			thread.Join();

			if(scanner is Scanner)
            {
				((Scanner)scanner).Dispose();
            }
		}
	}

	/// <summary>
	/// Represents a Savapi Scanner Pool with the specified number of parallel scan instances.
	/// </summary>
	public sealed class ScannerPool : IScanner, IDisposable
	{
		private readonly BlockingCollection<string> scanJobs;
		private readonly List<ScannerAgent> scanAgents = new List<ScannerAgent>();
		private readonly SavapiOptions options;
		private readonly FileSystemEnumerator fileSystemEnumerator;
		private bool abortScan;
		// Paths queued and not yet scanned, counting those an agent has taken but not finished.
		private int pendingJobs;

		public event EventHandler<FileStatusEventArgs> OnReportFileStatus = (t, a) => { };
		public event EventHandler<ErrorEventArgs> OnReportError = (t, a) => { };
		public event EventHandler<PreScanEventArgs> OnPreScan = (t, a) => { };
		public event EventHandler<OpenArchiveEventArgs> OnArchiveOpen = (t, a) => { };
		public event EventHandler<ReportProgressEventArgs> OnReportProgress = (t, a) => { };
		public event EventHandler<ReportContentEventArgs> OnReportContent = (t, a) => { };
		public event EventHandler<ReportScanDetailsEventArgs> OnReportScanDetails = (t, a) => { };

		/// <summary>
		/// Initializes a new Savapi instance of a ScannerPool
		/// </summary>
		/// <param name="instanceCount">The number of scanners.</param>
		public ScannerPool(int instanceCount)
			: this(instanceCount, Savapi.CreateScanner)
		{
		}

		/// <summary>
		/// Initializes a new ScannerPool using a scanner factory.
		/// </summary>
		/// <param name="instanceCount">Number of scanners.</param>
		/// <param name="scannerFactory">A factory function to create a scanner.</param>
		public ScannerPool(int instanceCount, Func<IScanner> scannerFactory)
		{
			// Adding blocks once the queue holds its bound; with 4 scanners the bound is 8 waiting
			// paths.
			fileSystemEnumerator = new FileSystemEnumerator();

			// Buffer count has 2x amount of scanners
			scanJobs = new BlockingCollection<string>(instanceCount * 2);

			// Create concurrent scanners
			for (int i = 0; i < instanceCount; ++i)
			{
				
				ScannerAgent scanAgent = new ScannerAgent(scanJobs, scannerFactory(), () => Interlocked.Decrement(ref pendingJobs));
				scanAgents.Add(scanAgent);

				// The pool events start with empty handlers, so Invoke here never meets null.
				scanAgent.Scanner.OnReportFileStatus += (sender, args) => { OnReportFileStatus.Invoke(sender, args); };
				scanAgent.Scanner.OnReportError += (sender, args) => { OnReportError.Invoke(sender, args); };
				scanAgent.Scanner.OnPreScan += (sender, args) => { OnPreScan.Invoke(sender, args); };
				scanAgent.Scanner.OnArchiveOpen += (sender, args) => { OnArchiveOpen.Invoke(sender, args); };
				scanAgent.Scanner.OnReportProgress += (sender, args) => { OnReportProgress.Invoke(sender, args); };
				scanAgent.Scanner.OnReportContent += (sender, args) => { OnReportContent.Invoke(sender, args); };
				scanAgent.Scanner.OnReportScanDetails += (sender, args) => { OnReportScanDetails.Invoke(sender, args); };
			}

			var scannerOptions = new List<SavapiOptions>();
			scanAgents.ForEach(scanAgent => scannerOptions.Add(scanAgent.Scanner.Options));
			// Pool options fan out writes to every scanner, and reads come from the first one.
			this.options = new ScannerPoolOptions(scannerOptions);

			// Agents start only after all of them are wired, so no scan runs before its events are
			// forwarded.
			scanAgents.ForEach(scanAgent => scanAgent.Start());
		}

		/// <summary>
		/// Gets reference to options.
		/// </summary>
		public SavapiOptions Options => options;

		/// <summary>
		/// Scans a file.
		/// </summary>
		/// <param name="filePath">Path to the file to scan.</param>
		/// <returns>Status of scan.</returns>
		public Status ScanFile(string filePath)
		{
			// A path is only queued here, so the result is always Success and not the outcome of
			// the scan.
			Status status = ScanFileWithAbort(filePath);
			// Resetting the flag lets the next call queue work again after an abort.
			abortScan = false;
			return status;
		}

		/// <summary>
		/// Scans a directory.
		/// </summary>
		/// <param name="directoryPath">Path to directory.</param>
		public void ScanDirectory(string directoryPath)
		{
			fileSystemEnumerator.Enumerate(directoryPath, (file) => ScanFileWithAbort(file), ReportException);

			// The abort flag is reset before the wait, so the next round begins unaborted.
			abortScan = false;
			// Only agents holding a Scanner report whether they are scanning.
			WaitUntilAgentsFinished();
		}

		/// <summary>
		/// Enqueue a file scan, to be handled by a free scanner.
		/// </summary>
		/// <param name="filePath">File path to scan.</param>
		public void EnqueueScan(string filePath)
		{
			Interlocked.Increment(ref pendingJobs);
			scanJobs.Add(filePath);
		}

		/// <summary>
		/// Aborts scan.
		/// </summary>
		public void AbortScan()
		{
			abortScan = true;

			foreach (var scanAgent in scanAgents)
			{
				scanAgent.Scanner.AbortScan();
			}

			while(scanJobs.TryTake(out string job))
			{
				Interlocked.Decrement(ref pendingJobs);
			}
		}

		internal List<ScannerAgent> ScanAgents => scanAgents;

		/// <summary>
		/// Disposes the scanner.
		/// </summary>
		public void Dispose()
		{
			for(int i = 0; i < scanAgents.Count; i++)
            {
				// One marker per agent goes in before joining, so every thread leaves its loop.
				scanJobs.Add(StringTable.GetCachedString19());
            }

			scanAgents.ForEach(scanAgent => scanAgent.Dispose());
        }

		/// <summary>
		/// Wait until all scanning is done
		/// </summary>
		private void WaitUntilAgentsFinished()
        {
			while(true)
            {
				// First wait until every queued path has been scanned then verify that no scanner is still scanning.
				if(Volatile.Read(ref pendingJobs) == 0 && AgentsFinished())
                {
					break;
                }

				// Polls every 100 ms until every queued path is scanned and no agent is scanning.
				Thread.Sleep(100);
			}
        }

		/// <summary>
		/// Enqueue scan path if abortScan wasn't called before in the current round
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns>Status.Success</returns>
		private Status ScanFileWithAbort(string filePath)
        {
			if(!abortScan)
            {
				EnqueueScan(filePath);
            }

			return Status.Success;
        }

		/// <summary>
		/// Checks if Agents have finished scanning
		/// </summary>
		/// <returns>True if agents are done, false else</returns>
		private bool AgentsFinished()
        {
			return scanAgents.All(scanAgent => !(scanAgent.Scanner is Scanner scanner && scanner.IsScanning()));
        }

		/// <summary>
		/// Report exceptions as reportError Callback
		/// </summary>
		/// <param name="ex">Reported exception</param>
		private void ReportException(Exception ex)
        {
			OnReportError?.SafeInvoke(this, new ErrorEventArgs(new ErrorData { Category = ErrorCategory.Generic, ErrorLevel = ErrorLevel.Error}, ex));
        }
	}
}
