using System;
using System.Runtime.InteropServices;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// The engine's verdict on a file.
	/// </summary>
	public class FileStatusEventArgs : EventArgs
	{
		public string FileName;
		public bool Infected;

		/// <summary>
		/// Null when the file is clean.
		/// </summary>
		public string MalwareName;

		public FileStatusEventArgs(CallbackData data)
		{
			FileName = Marshal.PtrToStringUTF8(data.FileName);
			Infected = data.Code == 1;
			MalwareName = Marshal.PtrToStringUTF8(data.Text);
		}
	}
}
