/*
 * Presents several scanners' options as one. A read comes from the first scanner's options, and a
 * write goes to every scanner in list order. Both throw ArgumentException when the list is null or
 * empty.
 */
using System;
using System.Collections.Generic;

namespace Dalrotia.SavapiNET
{
	public class ScannerPoolOptions : SavapiOptions
	{
		private List<SavapiOptions> scannerOptions;

		public ScannerPoolOptions(List<SavapiOptions> scannerOptions) : base()
		{
			this.scannerOptions = scannerOptions;
		}

		internal override string SavapiGetString(Options option, uint initialBufferSize)
		{
			if(scannerOptions == null || scannerOptions.Count == 0) throw new ArgumentException();

			return scannerOptions[0].SavapiGetString(option, initialBufferSize);
		}

		internal override void SavapiSetString(Options option, string value)
        {
			if (scannerOptions == null || scannerOptions.Count == 0) throw new ArgumentException();

			scannerOptions.ForEach( o => o.SavapiSetString(option, value));
        }
	}
}
