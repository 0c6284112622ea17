/*
 * Wraps one native SAVAPI instance handle. It creates the handle, registers nine managed delegates
 * as native callbacks and turns each callback into a .NET event; the pre-scan, archive-open,
 * on-access and APC handlers' choices go back to native code as ints. A static Barrier and a
 * static mutex coordinate engine reloads across regular scanners: on a release event each scanner
 * frees its handle and waits at the barrier, whose post-phase action reloads the engine once
 * before every scanner recreates its handle. A per-instance mutex keeps scans, Lock/Release
 * callers and handle swaps from overlapping. CreateSyncStrctures must run before the public
 * constructor, which calls AddParticipant on the barrier.
 */
using Dalrotia.SavapiNET.Exceptions;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Concurrent;
using System.Threading;
using System.ComponentModel;
using Utilizr.Logging;
using Resources;

namespace Dalrotia.SavapiNET
{
	public class Scanner : IScanner, IDisposable
	{
		private IntPtr savapiInstance;
		private readonly FileSystemEnumerator fileSystemEnumerator;

		/// <summary>
		/// The delegates are kept in fields so they stay referenced while native code holds them,
		/// and UnregisterCallbacks passes these same instances back.
		/// </summary>
		private Callback reportFileStatusCallback;
		private Callback reportErrorCallback;
		private Callback preScanCallback;
		private Callback archiveOpenCallback;
		private Callback reportProgressCallback;
		private Callback reportContentCallback;
		private Callback reportScanDetailsCallback;
		private Callback onAccessFileResultCallback;
		private Callback apcScanCallback;

		/// <summary>
		/// Set by ScanFile only for the duration of the native call, and read by IsScanning without
		/// locking.
		/// </summary>
		private bool isScanning = false;
		/// <summary>
		/// True only for the ref-IntPtr constructor. Such a scanner has no instanceMutex, never
		/// joins the barrier and never releases the handle.
		/// </summary>
		private bool isOnAccessScanner;

		/// <summary>
		/// Shared by all regular scanners. Each constructor adds a participant and Dispose removes
		/// one, so the post-phase reload runs only after every live participant has signalled.
		/// </summary>
		private static Barrier scannersBarrier = null;
		/// <summary>
		/// Held across construction and disposal of regular scanners. It stays null until
		/// CreateSyncStrctures runs, and every use here goes through a null-conditional call.
		/// </summary>
		public static Mutex globalMutex;
		private Mutex instanceMutex;
		/// <summary>
		/// Kept so that Dispose can remove exactly this handler from the static EngineReload
		/// delegate.
		/// </summary>
		private EventHandler<ReloadEngineEventArgs> engineReloadHandler;

		public ScannerUserData userData;

		public event EventHandler<FileStatusEventArgs> OnReportFileStatus;
		public event EventHandler<ErrorEventArgs> OnReportError;
		public event EventHandler<PreScanEventArgs> OnPreScan;
		public event EventHandler<OpenArchiveEventArgs> OnArchiveOpen;
		public event EventHandler<ReportProgressEventArgs> OnReportProgress;
		public event EventHandler<ReportContentEventArgs> OnReportContent;
		public event EventHandler<ReportScanDetailsEventArgs> OnReportScanDetails;
		public event EventHandler<OnAccessFileResultEventArgs> OnAccessFileResult;
		public event EventHandler<ApcScanEventArgs> OnApcScan;

		public SavapiOptions Options { get; set; }

		private void ScannerCtorHelper()
		{
			try
			{
				Options = new SavapiOptions(this);
				InitializeCallbackFunctions();
				RegisterCallbacks();

				// Only regular scanners in manual reload mode subscribe; on-access scanners ignore
				// reload events.
				if(!isOnAccessScanner && Savapi.EngineReloadHandling == EngineReloadHandling.ManualReload)
				{
					EngineReload += engineReloadHandler = (sender, args) =>
					{
						// The two checks are separate ifs: ReloadEngine swaps the handle on its
						// own, while ReleaseScannerForEngineReload takes part in the
						// barrier-coordinated reload.
						if (args.ReloadEvent == ReloadEvent.ReloadEngine)
						{
							ReinitializeScanner();
						}

						if(args.ReloadEvent == ReloadEvent.ReleaseScannerForEngineReload)
						{
							ReleaseScannerForEngineReload();
						}
					};
				}
			}
			catch (Exception exc)
			{
				// The error is logged and rethrown, so the constructor fails with the original
				// exception.
				Log.Exception(StringTable.GetCachedString4(), exc, StringTable.GetCachedString11());
				throw;
			}
		}

		/// <summary>
		/// Creates a new instance of the savapi scanner
		/// </summary>
		public Scanner()
        {
            try
            {
				try
				{
					// An AbandonedMutexException still grants ownership, so it is swallowed and
					// construction continues; the finally block then releases the mutex.
					globalMutex?.WaitOne();
				}
				catch (AbandonedMutexException e)
				{ }

				// The handle must exist before ScannerCtorHelper, which registers callbacks on it.
				CreateSavapiInstance();

				fileSystemEnumerator = new FileSystemEnumerator();
				instanceMutex = new Mutex();
				isOnAccessScanner = false;

				ScannerCtorHelper();

				// The scanner joins the barrier last, so if anything earlier throws it never
				// becomes a participant.
				scannersBarrier.AddParticipant();
			}
			finally
			{
				globalMutex?.ReleaseMutex();
			}
		}

		/// <summary>
		/// Initialize an OAS scanner given a savapi instance
		/// </summary>
		/// <param name="savapiInstance">The savapi instance</param>
		internal Scanner(ref IntPtr savapiInstance)
		{
			this.savapiInstance = savapiInstance;
			this.fileSystemEnumerator = new FileSystemEnumerator();
			this.isOnAccessScanner = true;

			ScannerCtorHelper();
		}

		/// <summary>
		/// Scans the file
		/// </summary>
		/// <param name="filePath">Path of the file to scan</param>
		/// <returns>Status of the scan</returns>
		public Status ScanFile(string filePath)
		{
			try
			{
				// The instance mutex keeps a scan from overlapping a reload that swaps the native
				// handle; an on-access scanner has none.
				instanceMutex?.WaitOne();
				// isScanning is set only after the mutex is taken, so a scanner that is waiting
				// behind a reload does not report itself as busy.
				isScanning = true;
				return NativeMethods.SAVAPI_scan(this.savapiInstance, filePath);
			}
			finally
			{
				isScanning = false;
				instanceMutex?.ReleaseMutex();
			}
		}

		/// <summary>
		/// Scans directory
		/// </summary>
		/// <param name="directoryPath">Path of the directory to scan</param>
		public void ScanDirectory(string directoryPath)
		{
			try
			{
				// Each enumerated path is scanned synchronously on this thread, and enumeration
				// errors go to OnReportError instead of being thrown.
				fileSystemEnumerator.Enumerate(directoryPath, (path) => ScanFile(path), TriggerReportError);
			}
			catch (Exception exception)
			{
				// An exception that escapes the enumeration is also reported through the event
				// rather than rethrown.
				TriggerReportError(exception);
			}
		}

		/// <summary>
		/// Aborts scan.
		/// </summary>
		public void AbortScan()
		{
			var signalData = new SAVAPI_signal_data();
			// The native abort does not take instanceMutex, so it can reach a scan that is in
			// progress. The enumerator is stopped afterwards so that ScanDirectory scans no
			// further paths.
			Savapi.CheckResult(NativeMethods.SAVAPI_send_signal(this.savapiInstance, (int)Signal.AbortScan, ref signalData));
			this.fileSystemEnumerator.AbortEnumerating();
		}

		private void TriggerReportError(Exception exception)
		{
			// Wraps a managed exception in generic, error-level ErrorData so that subscribers
			// receive it through the same event as native errors.
			OnReportError?.SafeInvoke(this, new ErrorEventArgs(new ErrorData { Category = ErrorCategory.Generic, ErrorLevel = ErrorLevel.Error }, exception));
		}
			
		/// <summary>
		/// Create necessary barriers and mutexes for reload synchronization between several scanner instances
		/// </summary>
		public static void CreateSyncStrctures()
        {
			// The barrier starts with zero participants, and the constructors add them. The
			// post-phase action runs once per phase, after every participant has released its
			// handle and signalled. A failed reload status is thrown as SavapiException, which the
			// Barrier surfaces to the waiting participants as a BarrierPostPhaseException.
			scannersBarrier = new Barrier(0, o =>
			{
				Status status = NativeMethods.SAVAPI_reload_engine();

				if (status != Status.Success)
				{
					throw new SavapiException(status);
				}

				// Raised only after a successful reload, and listeners receive a null sender.
				Savapi.EngineReloaded?.SafeInvoke(null, new ReloadEngineEventArgs(ReloadEvent.SignalReloadDone));
			});

			globalMutex = new Mutex();
		}

		/// <summary>
		/// Dispose necessary barriers and mutexes for reload synchronization between several scanner instances
		/// </summary>
		public static void DisposeSyncStructures()
        {
			// There are no null checks here, so calling this before CreateSyncStrctures throws
			// NullReferenceException.
			scannersBarrier.Dispose();
			globalMutex.Dispose();
		}

		private void ReleaseScannerForEngineReload()
        {
			Utilizr.Async.AsyncHelper.EndExecute(Utilizr.Async.AsyncHelper.BeginExecute(() =>
			{
				try
				{
					// Holding instanceMutex from the release through the recreation keeps ScanFile
					// and Lock callers off the handle while it is invalid.
					instanceMutex.WaitOne();

					UnregisterCallbacks();
					ReleaseSavapiInstance();

					// Blocks until every participant has released its instance; the post-phase
					// action reloads the engine before any participant continues.
					scannersBarrier.SignalAndWait();

					// Recreate the handle, reapply the options, then register the callbacks;
					// callbacks must be registered on the new handle, in the same order as
					// construction.
					CreateSavapiInstance();
					Options.Reload();
					RegisterCallbacks();
				}
				finally
				{
					instanceMutex.ReleaseMutex();
				}
			}, null, true, null));
        }

		private void ReinitializeScanner()
        {
			try
			{
				// Performs the same swap as the barrier path but does not wait for other scanners:
				// unregister, release, recreate, reapply the options, re-register.
				instanceMutex.WaitOne();

				UnregisterCallbacks();
				ReleaseSavapiInstance();
				CreateSavapiInstance();
				Options.Reload();
				RegisterCallbacks();
			}
			finally
			{
				instanceMutex.ReleaseMutex();
			}
		}
		private void CreateSavapiInstance()
		{
			// A default-initialized init structure is passed, and the new handle is written into
			// savapiInstance through the ref parameter.
			var savapiInstanceInit = new SAVAPI_instance_init();

			Savapi.CheckResult(NativeMethods.SAVAPI_create_instance(ref savapiInstanceInit, ref savapiInstance));
		}

		private void ReleaseSavapiInstance()
        {
			Savapi.CheckResult(NativeMethods.SAVAPI_release_instance(ref this.savapiInstance));
		}

		private void RegisterCallbacks()
		{
			RegisterCallback(CallbackTypes.FileStatusReport, reportFileStatusCallback);
			RegisterCallback(CallbackTypes.ErrorReport, reportErrorCallback);
			RegisterCallback(CallbackTypes.PreScan, preScanCallback);
			RegisterCallback(CallbackTypes.ArchiveOpen, archiveOpenCallback);
			RegisterCallback(CallbackTypes.ProgressReport, reportProgressCallback);
			RegisterCallback(CallbackTypes.ContentReport, reportContentCallback);
			RegisterCallback(CallbackTypes.ScanDetailsReport, reportScanDetailsCallback);
			RegisterCallback(CallbackTypes.OnAccessFileResult, onAccessFileResultCallback);
			RegisterCallback(CallbackTypes.ApcScan, apcScanCallback);
		}

		private void UnregisterCallbacks()
		{
			// The null checks skip delegates that were never created. Results are not checked, so
			// one failed unregister does not stop the rest or block the release of the handle.
			if (reportFileStatusCallback != null)
				UnregisterCallback(CallbackTypes.FileStatusReport, reportFileStatusCallback, false);

			if (reportErrorCallback != null)
				UnregisterCallback(CallbackTypes.ErrorReport, reportErrorCallback, false);

			if (preScanCallback != null)
				UnregisterCallback(CallbackTypes.PreScan, preScanCallback, false);

			if (archiveOpenCallback != null)
				UnregisterCallback(CallbackTypes.ArchiveOpen, archiveOpenCallback, false);

			if (reportProgressCallback != null)
				UnregisterCallback(CallbackTypes.ProgressReport, reportProgressCallback, false);

			if (reportContentCallback != null)
				UnregisterCallback(CallbackTypes.ContentReport, reportContentCallback, false);

			if (reportScanDetailsCallback != null)
				UnregisterCallback(CallbackTypes.ScanDetailsReport, reportScanDetailsCallback, false);

			if (onAccessFileResultCallback != null)
				UnregisterCallback(CallbackTypes.OnAccessFileResult, onAccessFileResultCallback, false);

			if (apcScanCallback != null)
				UnregisterCallback(CallbackTypes.ApcScan, apcScanCallback, false);
		}
			
		private void InitializeCallbackFunctions()
		{
			reportFileStatusCallback = ReportFileStatusCallback;
			reportErrorCallback = ReportErrorCallback;
			preScanCallback = PreScanCallback;
			archiveOpenCallback = ArchiveOpenCallback;
			reportProgressCallback = ReportProgressCallback;
			reportContentCallback = ReportContentCallback;
			reportScanDetailsCallback = ReportScanDetailsCallback;
			onAccessFileResultCallback = OnAccessFileResultCallback;
			apcScanCallback = ApcScanCallback;
		}

		private void RegisterCallback(CallbackTypes callbackType, Callback callback)
		{
			Savapi.CheckResult(NativeMethods.SAVAPI_register_callback(this.savapiInstance, callbackType, callback));
		}

		private void UnregisterCallback(CallbackTypes callbackType, Callback callback, bool checkResult = true)
		{
			Status unregisterResult = NativeMethods.SAVAPI_unregister_callback(this.savapiInstance, callbackType, callback);
			if (checkResult)
			{
				Savapi.CheckResult(unregisterResult);
			}
		}

		private int ReportFileStatusCallback(ref CallbackData data)
		{
			this.OnReportFileStatus?.SafeInvoke(this, new FileStatusEventArgs(data));
			// Returns 0 to native code whatever the handlers do.
			return 0;
		}

		private int ReportErrorCallback(ref CallbackData data)
		{
			this.OnReportError?.SafeInvoke(this, new ErrorEventArgs(data));
			return 0;
		}

		private int PreScanCallback(ref CallbackData data)
		{
			var preScanEventArgs = new PreScanEventArgs(data)
			{
				Cancel = false
			};
			this.OnPreScan?.SafeInvoke(this, preScanEventArgs);
			// Cancel starts as false, so with no subscriber the native side gets 0; a handler that
			// sets Cancel to true makes this return 1.
			return Convert.ToInt32(preScanEventArgs.Cancel);
		}

		private int ArchiveOpenCallback(ref CallbackData data)
		{
			var openArchiveEventArgs = new OpenArchiveEventArgs(data)
			{
				Cancel = false
			};
			OnArchiveOpen?.SafeInvoke(this, openArchiveEventArgs);
			return Convert.ToInt32(openArchiveEventArgs.Cancel);
		}

		private int ReportProgressCallback(ref CallbackData data)
		{
			this.OnReportProgress?.SafeInvoke(this, new ReportProgressEventArgs(data));
			return 0;
		}

		private int ReportScanDetailsCallback(ref CallbackData data)
		{
			this.OnReportScanDetails?.SafeInvoke(this, new ReportScanDetailsEventArgs(data));
			return 0;
		}

		private int ReportContentCallback(ref CallbackData data)
		{
			this.OnReportContent?.SafeInvoke(this, new ReportContentEventArgs(data));
			return 0;
		}

		private int OnAccessFileResultCallback(ref CallbackData data)
		{
			var onAccessFileResultEventArgs = new OnAccessFileResultEventArgs(data)
			{
				OnAccessScanAction = OnAccessScanAction.Allow
			};
			OnAccessFileResult?.SafeInvoke(this, onAccessFileResultEventArgs);
			// Defaults to Allow when no handler changes it, and the enum is returned as its
			// integer value.
			return Convert.ToInt32(onAccessFileResultEventArgs.OnAccessScanAction);
		}

		private int ApcScanCallback(ref CallbackData data)
		{
			var apcScanEventArgs = new ApcScanEventArgs(data)
			{
				ApcScanResult = ApcScanResult.Continue
			};
			this.OnApcScan?.SafeInvoke(this, apcScanEventArgs);
			// Defaults to Continue unless a handler changes it, and the enum is returned as its
			// integer value.
			return Convert.ToInt32(apcScanEventArgs.ApcScanResult);
		}

		public bool IsScanning()
        {
			return isScanning;
        }

		/// <summary>
		/// Static and shared by all scanners. Each regular scanner in manual reload mode adds one
		/// handler in ScannerCtorHelper and removes it in Dispose.
		/// </summary>
		public static EventHandler<ReloadEngineEventArgs> EngineReload;

		public IntPtr GetSavapiInstance()
        {
			return this.savapiInstance;
        }

		public void Lock()
        {
			// On-access scanners have no instanceMutex, so Lock and Release do nothing for them.
			// For other scanners each Lock must be paired with a Release on the same thread,
			// because a Mutex is owned by the thread that holds it.
			if (isOnAccessScanner) return;

			instanceMutex.WaitOne();
        }

		public void Release()
        {
			if (isOnAccessScanner) return;
			instanceMutex.ReleaseMutex();
        }

		public void Dispose()
		{
			try
			{
				globalMutex?.WaitOne();
			}
			catch (AbandonedMutexException e)
			{ }

			try
			{
				// Callbacks are unregistered for every scanner, including on-access ones, before
				// any handle is released.
				UnregisterCallbacks();

				if(!isOnAccessScanner)
				{
					ReleaseSavapiInstance();

					// Leaving the barrier lets a pending reload phase complete without this
					// scanner.
					scannersBarrier?.RemoveParticipant();

					// Only this scanner's handler leaves the static EngineReload.
					EngineReload -= engineReloadHandler;
					instanceMutex?.Close();
				}
			}
			finally
			{
				globalMutex?.ReleaseMutex();
			}

			// Suppressing finalization after Dispose keeps the finalizer from running the teardown
			// a second time.
			GC.SuppressFinalize(this);
		}

		~Scanner()
		{
			try
			{
				// The finalizer calls the same Dispose and logs any exception instead of letting
				// it escape the finalizer thread.
				this.Dispose();
			}
			catch (Exception ex)
			{
				Log.Exception(ex, StringTable.GetCachedString11());
			}
		}
	}
}
