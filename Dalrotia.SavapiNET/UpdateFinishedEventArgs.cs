using System;

namespace Dalrotia.SavapiNET
{
    /// <inheritdoc />
	///  <summary>
	///	Provides data for the UpdateFinished event.
	///	</summary>
	public class UpdateFinishedEventArgs : EventArgs
    {
		/// <summary>
		/// The UpdateResult value is a straight cast of the updater's exit code.
		/// </summary>
		public UpdateResult UpdateResult;

		public UpdateFinishedEventArgs(UpdateResult updateResult)
        {
			this.UpdateResult = updateResult;

		}
	}
}
