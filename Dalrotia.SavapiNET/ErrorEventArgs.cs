using System;
using System.Runtime.InteropServices;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// What went wrong, reported by the engine or by the walk of a folder.
	/// </summary>
	public class ErrorData
	{
		public ErrorCategory Category;
		public ErrorLevel ErrorLevel;
		public string FileName;
		public string Message;
	}

	public class ErrorEventArgs : EventArgs
	{
		public ErrorData ErrorData;

		/// <summary>
		/// Null when the engine reported the error.
		/// </summary>
		public Exception Exception;

		public ErrorEventArgs(CallbackData data)
		{
			ErrorData = new ErrorData
			{
				Category = (ErrorCategory)data.Code,
				ErrorLevel = (ErrorLevel)data.Level,
				FileName = Marshal.PtrToStringUTF8(data.FileName),
				Message = Marshal.PtrToStringUTF8(data.Text)
			};
		}

		public ErrorEventArgs(ErrorData errorData, Exception exception)
		{
			ErrorData = errorData;
			Exception = exception;
		}
	}
}
