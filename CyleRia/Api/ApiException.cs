using System;

namespace CyleRia.Api
{
	/// <summary>
	/// The account API refused a request; <see cref="Code"/> is its status (401: the token is not
	/// valid).
	/// </summary>
	public class ApiException : Exception
	{
		public int Code { get; }

		public ApiException(int code, string message, Exception inner = null) : base(message, inner)
		{
			Code = code;
		}
	}
}
