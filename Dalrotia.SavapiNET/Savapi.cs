using Dalrotia.SavapiNET.Exceptions;
using System;
using System.IO;
using System.Linq;
using Utilizr.Async;
using Utilizr.Logging;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// Engine-wide settings and calls of the native scanning engine.
	/// </summary>
	public static class Savapi
	{
		/// <summary>
		/// Folder of the engine's programs (its updater); by default the folder of this assembly,
		/// beside which the engine library lies.
		/// </summary>
		public static string SavapiSdkBinPath { get; set; } = Path.GetDirectoryName(typeof(Savapi).Assembly.Location);

		/// <summary>
		/// With ManualReload every scanner takes part in <see cref="ReloadEngine"/>; otherwise the
		/// engine is left to reload by itself.
		/// </summary>
		public static EngineReloadHandling EngineReloadHandling { get; set; }

		/// <summary>
		/// Raised once the engine has been reloaded.
		/// </summary>
		public static EventHandler<EventArgs> EngineReloaded;

		/// <summary>
		/// True once <see cref="Scanner.CreateSyncStrctures"/> has made what a reload needs.
		/// </summary>
		public static bool IsInitialized => Scanner.globalMutex != null;

		public static void CheckResult(Status status)
		{
			if (status != Status.Success)
			{
				throw new SavapiException(status);
			}
		}

		public static IScanner CreateScanner()
		{
			return new Scanner();
		}

		/// <summary>
		/// Reloads the engine. The engine reloads only while no instance is alive, so every live
		/// scanner releases its instance first; the last one to reach the barrier reloads.
		/// </summary>
		public static void ReloadEngine()
		{
			var handlers = Scanner.EngineReload?.GetInvocationList();
			if (handlers == null)
			{
				CheckResult(NativeMethods.SAVAPI_reload_engine());
				EngineReloaded?.SafeInvoke(null, new ReloadEngineEventArgs(ReloadEvent.SignalReloadDone));
				return;
			}

			// Each handler blocks at the barrier until all scanners have arrived, so each one runs
			// on its own thread.
			var args = new ReloadEngineEventArgs(ReloadEvent.ReleaseScannerForEngineReload);
			handlers
				.Select(handler => AsyncHelper.BeginExecute(() => ((EventHandler<ReloadEngineEventArgs>)handler)(null, args), null, true, null))
				.ToList()
				.ForEach(AsyncHelper.EndExecute);
		}
	}
}
