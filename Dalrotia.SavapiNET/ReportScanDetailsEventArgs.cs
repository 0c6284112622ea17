using System;
using System.Runtime.InteropServices;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// Which engine scanned a file and how much of it.
	/// </summary>
	public class ReportScanDetailsEventArgs : EventArgs
	{
		public string FileName;
		public string Engine;
		public int EngineVersion;
		public long BytesScanned;

		public ReportScanDetailsEventArgs(CallbackData data)
		{
			FileName = Marshal.PtrToStringUTF8(data.FileName);
			Engine = Marshal.PtrToStringUTF8(data.Text);
			EngineVersion = data.Code;
			BytesScanned = data.Size;
		}
	}
}
