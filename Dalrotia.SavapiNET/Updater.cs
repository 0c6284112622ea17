using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Resources;
using Utilizr.Logging;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// Implements the usage of the Dalrotia update process
	/// </summary>
	public class Updater
	{
        /// <summary>
        /// Defines if an update process is in progress
        /// </summary>
        private int currentUpdateProcessId;

		/// <summary>
		/// Defines if an update is in progress. Only one update method can be called at time for a same Savapi session.
		/// </summary>
		private int updateOnProgress;

		/// <summary>
		/// Event that is issued when an update process is finished. It contains the exitCode of the update process (see <see cref="UpdateFinishedEventArgs"/>).
		/// </summary>
		public event EventHandler<UpdateFinishedEventArgs> UpdateFinished;

		/// <summary>
		/// Base contructor of the Updater class
		/// </summary>
		public Updater()
        {
			this.currentUpdateProcessId = 0;
			this.updateOnProgress = 0;

            // A finished engine reload clears the in-progress flag, so the next update may start.
            Savapi.EngineReloaded += (object sender, EventArgs args) => { Interlocked.Exchange(ref this.updateOnProgress, 0); };
		}

		/// <summary>
		/// Update engine using the update program provided by the savapi sdk
		/// </summary>
		public void UpdateEngine()
		{
			// Only the caller that moves the flag from 0 to 1 goes on; the others return silently.
			if (Interlocked.CompareExchange(ref this.updateOnProgress, 1, 0) != 0)
			{
				//Other Update already in progress
				return;
			}

			string defaultProgramPath = Path.Combine(Savapi.SavapiSdkBinPath, StringTable.GetCachedString20());

			// The signature check fails before anything is started, so the flag is cleared here.
			if (!IsDalrotiaSignedFile(defaultProgramPath))
			{
				Interlocked.Exchange(ref this.updateOnProgress, 0);
				throw new InvalidProgramException(StringTable.GetCachedString21());
			}

			UpdateEngine(defaultProgramPath, StringTable.GetCachedString22());
		}

		/// <summary>
		/// Update engine using the provided program.
		/// </summary>
		/// <param name="programPath">Path to the update program.</param>
		/// <param name="parameters">Parameters of the update program.</param>
		public void UpdateEngine(string programPath, string parameters)
		{
			var updateProcess = Process.Start(new ProcessStartInfo
			{
				FileName = programPath,
				Arguments = StringTable.GetCachedString23() + parameters,
				WindowStyle = ProcessWindowStyle.Hidden,
				WorkingDirectory = Savapi.SavapiSdkBinPath,
				CreateNoWindow = true
			});

			if(updateProcess == null)
            {
				throw new Exception(string.Format(StringTable.GetCachedString24(), programPath, parameters));
            }

			// EnableRaisingEvents is set after the process starts, so the process may already have
			// exited when Exited is hooked up.
			int handled = 0;
			updateProcess.EnableRaisingEvents = true;
			updateProcess.Exited += (object sender, EventArgs args) =>
			{
				var updateProcessSender = sender as Process;
				if (Interlocked.Exchange(ref handled, 1) != 0)
				{
					return;
				}

				try
				{
					HandleUpddateFinished(updateProcessSender);
				}
				catch (Exception exc)
				{
					// No caller waits on the Exited thread; UpdateFinished has already reported the exit code.
					Log.Exception(exc);
				}
			};

			// An early exit is seen both here and from Exited; only the first one handles it.
			if(updateProcess.HasExited && Interlocked.Exchange(ref handled, 1) == 0)
            {
				HandleUpddateFinished(updateProcess);
            }
		}

		/// <summary>
		/// Handles when the update process has finished
		/// </summary>
		/// <param name="updateProcess">Update process as Process class</param>
		private void HandleUpddateFinished(Process updateProcess)
		{
			//Issue event UpdateFinished
			if (UpdateFinished != null)
			{
				UpdateFinished(this, new UpdateFinishedEventArgs((UpdateResult)updateProcess.ExitCode));
			}

			//An exit code of -1 is considered an update program error and it throws an exception
			if (updateProcess.ExitCode == -1)
			{
				Interlocked.Exchange(ref this.updateOnProgress, 0);
				throw new Exception(StringTable.GetCachedString25());
			}
            else if (updateProcess.ExitCode == 0 && Savapi.EngineReloadHandling == EngineReloadHandling.ManualReload)
			{
				//Update exit code is zero, create a thread to reinitialize the Savapi engine

				ThreadPool.QueueUserWorkItem((o) =>
				{
					// The process id acts as a one-shot latch, so duplicate completion handling
					// reloads the engine only once.
					if (Interlocked.CompareExchange(ref this.currentUpdateProcessId, updateProcess.Id, 0) != 0)
					{
						// Just one thread (per update session) can perfom the reinitialization of the engine
						return;
					}

					if(Savapi.IsInitialized)
					{
						// Reloads the engine
						Savapi.ReloadEngine();
					}
					else
					{
						// With Savapi not initialised nothing will reload the engine, so the flag
						// is cleared here.
						Interlocked.Exchange(ref this.updateOnProgress, 0);
					}

					Interlocked.Exchange(ref this.currentUpdateProcessId, 0);
				});
			}

			// Any other nonzero exit code clears the flag here; -1 clears it before throwing.
			if (updateProcess.ExitCode != 0) // Reset on errors
			{
				Interlocked.Exchange(ref this.updateOnProgress, 0);
			}
		}

		/// <summary>
		/// Checks if the file is signed by Dalrotia
		/// </summary>
		/// <param name="filePath">Path of the file to be validated</param>
		/// <returns>True if the file is signed by Dalrotia, false if not</returns>
		private static bool IsDalrotiaSignedFile([NotNull] string filePath)
		{
			X509Certificate2 certificate;

			try
			{
				certificate = new X509Certificate2(X509Certificate.CreateFromSignedFile(filePath));
			}
			catch
			{
				return false;
			}

			using (certificate)
			using (var chain = new X509Chain())
			{
				// The certificate alone says nothing of the file: Windows checks that the signature
				// covers the file as it is now.
				if (!IsSignatureValid(filePath))
				{
					return false;
				}

				// The chain must allow code signing; this is the code-signing extended key usage
				// identifier.
				chain.ChainPolicy.ApplicationPolicy.Add(new Oid("1.3.6.1.5.5.7.3.3"));

				try
				{
					if (!chain.Build(certificate))
					{
						return false;
					}
				}
				catch
				{
					return false;
				}

				// After a successful chain build the subject must also hold the expected name text
				// as whole parts, so a longer foreign name that contains it is refused.
				string subject = ", " + certificate.Subject + ",";
				string expected = StringTable.GetCachedString26();
				return subject.Contains(", " + expected + ",") || subject.Contains("=" + expected + ",");
			}
		}

		/// <summary>
		/// Verifies the file's Authenticode signature with WinVerifyTrust (Windows only)
		/// </summary>
		/// <param name="filePath">Path of the file to be validated</param>
		/// <returns>True if the signature is intact and trusted, false if not</returns>
		private static bool IsSignatureValid(string filePath)
		{
			IntPtr path = Marshal.StringToHGlobalUni(filePath);
			var fileInfo = new WINTRUST_FILE_INFO { cbStruct = (uint)Marshal.SizeOf<WINTRUST_FILE_INFO>(), pcwszFilePath = path };
			IntPtr file = Marshal.AllocHGlobal(Marshal.SizeOf<WINTRUST_FILE_INFO>());

			try
			{
				Marshal.StructureToPtr(fileInfo, file, false);
				var data = new WINTRUST_DATA
				{
					cbStruct = (uint)Marshal.SizeOf<WINTRUST_DATA>(),
					dwUIChoice = WINTRUST_DATA.WTD_UI_NONE,
					dwUnionChoice = WINTRUST_DATA.WTD_CHOICE_FILE,
					pFile = file
				};
				return NativeMethods.WinVerifyTrust(IntPtr.Zero, NativeMethods.WINTRUST_ACTION_GENERIC_VERIFY_V2, ref data) == 0;
			}
			catch
			{
				return false;
			}
			finally
			{
				Marshal.FreeHGlobal(file);
				Marshal.FreeHGlobal(path);
			}
		}
	}
}
