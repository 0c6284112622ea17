using System;
using System.Runtime.InteropServices;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// A function the engine calls while scanning; what it returns goes back to the engine.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int Callback(ref CallbackData data);

	/// <summary>
	/// What the engine hands to a callback; laid out exactly like the native structure.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct CallbackData
	{
		/// <summary>
		/// UTF-8 path of the scanned file.
		/// </summary>
		public IntPtr FileName;

		/// <summary>
		/// UTF-8 text: the malware name, the error message, the content or archive type, or the
		/// engine name.
		/// </summary>
		public IntPtr Text;

		/// <summary>
		/// Bytes read so far (progress) or scanned (scan details).
		/// </summary>
		public long Size;

		public CallbackTypes Type;

		/// <summary>
		/// File status: 1 infected, 0 clean; error: the category; progress: percent done; scan
		/// details: the engine version.
		/// </summary>
		public int Code;

		/// <summary>
		/// Error: the level.
		/// </summary>
		public int Level;
	}
}
