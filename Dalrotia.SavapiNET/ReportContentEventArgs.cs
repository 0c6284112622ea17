using System;
using System.Runtime.InteropServices;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// What the engine found a file to hold (an archive type, or plain data).
	/// </summary>
	public class ReportContentEventArgs : EventArgs
	{
		public string FileName;
		public string Content;

		public ReportContentEventArgs(CallbackData data)
		{
			FileName = Marshal.PtrToStringUTF8(data.FileName);
			Content = Marshal.PtrToStringUTF8(data.Text);
		}
	}
}
