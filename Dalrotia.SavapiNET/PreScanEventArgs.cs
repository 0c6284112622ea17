using System;
using System.Runtime.InteropServices;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// Raised before a file is scanned; Cancel skips it.
	/// </summary>
	public class PreScanEventArgs : EventArgs
	{
		public string FileName;
		public bool Cancel;

		public PreScanEventArgs(CallbackData data)
		{
			FileName = Marshal.PtrToStringUTF8(data.FileName);
		}
	}
}
