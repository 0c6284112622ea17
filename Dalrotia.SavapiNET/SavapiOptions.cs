using System.Collections.Generic;
using System.Text;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// The engine options of one scanner, kept so a reloaded instance gets them again.
	/// </summary>
	public class SavapiOptions
	{
		private readonly Scanner scanner;
		private readonly Dictionary<Options, string> values = new Dictionary<Options, string>();

		public SavapiOptions(Scanner scanner)
		{
			this.scanner = scanner;
		}

		protected SavapiOptions()
		{
		}

		/// <summary>
		/// Gives every option set so far to the scanner's new engine instance.
		/// </summary>
		internal void Reload()
		{
			foreach (var value in values)
			{
				Savapi.CheckResult(NativeMethods.SAVAPI_set_string(scanner.GetSavapiInstance(), value.Key, value.Value));
			}
		}

		internal virtual string SavapiGetString(Options option, uint initialBufferSize)
		{
			uint size = initialBufferSize;
			var buffer = new byte[size];
			Status status = NativeMethods.SAVAPI_get_string(scanner.GetSavapiInstance(), option, buffer, ref size);

			if (status == Status.BufferTooSmall)
			{
				buffer = new byte[size];
				status = NativeMethods.SAVAPI_get_string(scanner.GetSavapiInstance(), option, buffer, ref size);
			}

			Savapi.CheckResult(status);
			// size counts the closing zero byte.
			return Encoding.UTF8.GetString(buffer, 0, (int)size - 1);
		}

		internal virtual void SavapiSetString(Options option, string value)
		{
			Savapi.CheckResult(NativeMethods.SAVAPI_set_string(scanner.GetSavapiInstance(), option, value));
			values[option] = value;
		}
	}
}
