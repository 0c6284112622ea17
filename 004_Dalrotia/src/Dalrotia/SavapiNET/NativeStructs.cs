namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// Handed to the engine when an instance is created; no field is set by the code.
	/// </summary>
	public struct SAVAPI_instance_init
	{
	}

	/// <summary>
	/// Handed to the engine with a signal; the abort signal carries no data.
	/// </summary>
	public struct SAVAPI_signal_data
	{
	}

	/// <summary>
	/// A caller's own data kept with a scanner.
	/// </summary>
	public struct ScannerUserData
	{
	}
}
