namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// The engine's answers, in the order of its status codes.
	/// </summary>
	public enum Status
	{
		Success,
		InvalidParameter,
		BufferTooSmall,
		FileAccessError,
		ScanAborted,
		InstancesAlive,
		OutOfMemory
	}

	public enum Signal
	{
		AbortScan
	}

	/// <summary>
	/// In the order of the engine's callback types.
	/// </summary>
	public enum CallbackTypes
	{
		FileStatusReport,
		ErrorReport,
		PreScan,
		ArchiveOpen,
		ProgressReport,
		ContentReport,
		ScanDetailsReport,
		OnAccessFileResult,
		ApcScan
	}

	/// <summary>
	/// Engine options, set and read as strings.
	/// </summary>
	public enum Options
	{
		/// <summary>
		/// "0" keeps the engine out of archives.
		/// </summary>
		ArchiveScan = 1
	}

	public enum ErrorCategory
	{
		Generic,
		FileAccess
	}

	public enum ErrorLevel
	{
		Error
	}

	public enum ReloadEvent
	{
		ReloadEngine,
		ReleaseScannerForEngineReload,
		SignalReloadDone
	}

	public enum EngineReloadHandling
	{
		AutomaticReload,
		ManualReload
	}

	public enum OnAccessScanAction
	{
		Allow
	}

	public enum ApcScanResult
	{
		Continue
	}

	/// <summary>
	/// The engine's cloud scan modes; the code names none of them.
	/// </summary>
	public enum ApcScanMode
	{
	}

	/// <summary>
	/// The update program's exit code.
	/// </summary>
	public enum UpdateResult
	{
		Success
	}
}
