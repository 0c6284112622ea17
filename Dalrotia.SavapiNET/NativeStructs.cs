using System;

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

	/// <summary>
	/// The file to check, for WinVerifyTrust.
	/// </summary>
	internal struct WINTRUST_FILE_INFO
	{
		public uint cbStruct;
		public IntPtr pcwszFilePath;
		public IntPtr hFile;
		public IntPtr pgKnownSubject;
	}

	/// <summary>
	/// What WinVerifyTrust checks and how: here a file, with no user interface.
	/// </summary>
	internal struct WINTRUST_DATA
	{
		public const uint WTD_UI_NONE = 2;
		public const uint WTD_CHOICE_FILE = 1;

		public uint cbStruct;
		public IntPtr pPolicyCallbackData;
		public IntPtr pSIPClientData;
		public uint dwUIChoice;
		public uint fdwRevocationChecks;
		public uint dwUnionChoice;
		public IntPtr pFile;
		public uint dwStateAction;
		public IntPtr hWVTStateData;
		public IntPtr pwszURLReference;
		public uint dwProvFlags;
		public uint dwUIContext;
		public IntPtr pSignatureSettings;
	}
}
