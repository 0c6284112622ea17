/*
 * Usage action codes and start/stop status codes.
 */
using Newtonsoft.Json;

#nullable enable

namespace CyleRia.Api.Requests {
	public enum UsageAction
	{
		NONE = 0,
		av = 1,
		startup_items = 2,
		uninstall_applications = 3,
		duplicates = 4,
		/// <summary>
		/// Implicitly numbered: junk 5, definition 6, totalscan 7, browser_scan 8.
		/// </summary>
		junk,
		definition,
		totalscan,
		browser_scan
	}

	public enum UsageStatus
	{
		start = 0,
		stop = 1
	}
}
