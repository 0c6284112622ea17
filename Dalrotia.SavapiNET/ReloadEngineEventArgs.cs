using System;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// Event data that hands the engine's ReloadEvent to handlers.
	/// </summary>
	public class ReloadEngineEventArgs : EventArgs
	{
		public ReloadEvent ReloadEvent;

		public ReloadEngineEventArgs(ReloadEvent reloadEvent)
		{
			ReloadEvent = reloadEvent;
		}
	}
}
