using System;

namespace Dalrotia.SavapiNET.Exceptions
{
	/// <summary>
	/// The engine answered with a status other than Success.
	/// </summary>
	public class SavapiException : Exception
	{
		public Status Status { get; }

		public SavapiException(Status status)
			: base("The scanning engine answered " + status)
		{
			Status = status;
		}
	}
}
