using System;
using System.Runtime.InteropServices;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// Raised for a file opened on access; the action goes back to the engine.
	/// </summary>
	public class OnAccessFileResultEventArgs : EventArgs
	{
		public string FileName;
		public OnAccessScanAction OnAccessScanAction;

		public OnAccessFileResultEventArgs(CallbackData data)
		{
			FileName = Marshal.PtrToStringUTF8(data.FileName);
		}
	}
}
