using System;
using System.Runtime.InteropServices;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// The functions of the native engine library (libsavapi).
	/// </summary>
	internal static class NativeMethods
	{
		private const string SavapiLibrary = "savapi";

		[DllImport(SavapiLibrary, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Status SAVAPI_create_instance(ref SAVAPI_instance_init instanceInit, ref IntPtr instance);

		[DllImport(SavapiLibrary, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Status SAVAPI_release_instance(ref IntPtr instance);

		[DllImport(SavapiLibrary, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Status SAVAPI_reload_engine();

		[DllImport(SavapiLibrary, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Status SAVAPI_scan(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string filePath);

		[DllImport(SavapiLibrary, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Status SAVAPI_send_signal(IntPtr instance, int signal, ref SAVAPI_signal_data signalData);

		[DllImport(SavapiLibrary, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Status SAVAPI_register_callback(IntPtr instance, CallbackTypes callbackType, Callback callback);

		[DllImport(SavapiLibrary, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Status SAVAPI_unregister_callback(IntPtr instance, CallbackTypes callbackType, Callback callback);

		[DllImport(SavapiLibrary, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Status SAVAPI_set_string(IntPtr instance, Options option, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

		/// <summary>
		/// Writes the option as UTF-8 into buffer; answers BufferTooSmall with the bytes needed in
		/// size when it does not fit.
		/// </summary>
		[DllImport(SavapiLibrary, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Status SAVAPI_get_string(IntPtr instance, Options option, byte[] buffer, ref uint size);

		internal static readonly Guid WINTRUST_ACTION_GENERIC_VERIFY_V2 = new Guid("00AAC56B-CD44-11D0-8CC2-00C04FC295EE");

		/// <summary>
		/// Windows' Authenticode check of a signed file; answers 0 when the signature is intact and
		/// trusted.
		/// </summary>
		[DllImport("wintrust.dll")]
		internal static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid actionId, ref WINTRUST_DATA data);
	}
}
