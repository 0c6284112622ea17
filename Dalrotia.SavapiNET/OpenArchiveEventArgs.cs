using System;
using System.Runtime.InteropServices;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// The archive the engine is about to look into.
	/// </summary>
	public struct OpenArchiveData
	{
		public string FileName;
		public string ArchiveType;
	}

	/// <summary>
	/// Raised before the engine looks into an archive; Cancel keeps it out.
	/// </summary>
	public class OpenArchiveEventArgs : EventArgs
	{
		public OpenArchiveData ArchiveData;
		public bool Cancel;

		public OpenArchiveEventArgs(CallbackData data)
		{
			ArchiveData = new OpenArchiveData
			{
				FileName = Marshal.PtrToStringUTF8(data.FileName),
				ArchiveType = Marshal.PtrToStringUTF8(data.Text)
			};
		}
	}
}
