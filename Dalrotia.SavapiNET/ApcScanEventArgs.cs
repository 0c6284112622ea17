using System;
using System.Runtime.InteropServices;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// The file the engine asks the protection cloud about.
	/// </summary>
	public struct ApcScanData
	{
		public string FileName;
	}

	/// <summary>
	/// Raised for a cloud scan; the result goes back to the engine.
	/// </summary>
	public class ApcScanEventArgs : EventArgs
	{
		public ApcScanData ApcScanData;
		public ApcScanResult ApcScanResult;

		public ApcScanEventArgs(CallbackData data)
		{
			ApcScanData = new ApcScanData { FileName = Marshal.PtrToStringUTF8(data.FileName) };
		}
	}
}
