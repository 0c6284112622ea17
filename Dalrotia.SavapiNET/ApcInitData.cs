/*
 * Native interop layout for the APC init data. A struct defaults to sequential layout, so the
 * field order here is the native field order. The strings marshal as wide-char pointers, except
 * Proxy, which marshals as an ANSI pointer.
 */
using System.Runtime.InteropServices;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// SAVAPI_apc_init_data structure.
	/// </summary>
	public struct ApcInitData
	{
		[MarshalAs(UnmanagedType.LPWStr)]
		public string CertificatePath;

		[MarshalAs(UnmanagedType.LPWStr)]
		public string TempDirectory;

		[MarshalAs(UnmanagedType.LPWStr)]
		public string LibraryPath;

		public ApcScanMode ScanMode;

		public uint CacheSize;

		public uint EnableDumpCacheFile;

		[MarshalAs(UnmanagedType.LPWStr)]
		public string CacheDumpFilePath;

		public uint BlackoutRetries;

		public uint BlackoutTimeout;

		[MarshalAs(UnmanagedType.LPStr)]
		public string Proxy;
	}
}
