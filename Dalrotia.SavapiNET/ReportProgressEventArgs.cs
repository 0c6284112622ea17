using System;
using System.Runtime.InteropServices;

namespace Dalrotia.SavapiNET
{
	public class ReportProgressEventArgs : EventArgs
	{
		public string FileName;
		public int Percent;
		public long BytesRead;

		/// <summary>
		/// Marshal.PtrToStringUTF8 gives null for a zero pointer, so FileName may be null. Percent
		/// comes from the callback's Code and BytesRead from its Size.
		/// </summary>
		public ReportProgressEventArgs(CallbackData data)
		{
			FileName = Marshal.PtrToStringUTF8(data.FileName);
			Percent = data.Code;
			BytesRead = data.Size;
		}
	}
}
