using System;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// A scanner as the pool and its agents use it: a single scanner or a pool of them.
	/// </summary>
	public interface IScanner
	{
		event EventHandler<FileStatusEventArgs> OnReportFileStatus;
		event EventHandler<ErrorEventArgs> OnReportError;
		event EventHandler<PreScanEventArgs> OnPreScan;
		event EventHandler<OpenArchiveEventArgs> OnArchiveOpen;
		event EventHandler<ReportProgressEventArgs> OnReportProgress;
		event EventHandler<ReportContentEventArgs> OnReportContent;
		event EventHandler<ReportScanDetailsEventArgs> OnReportScanDetails;

		SavapiOptions Options { get; }

		Status ScanFile(string filePath);

		void AbortScan();
	}
}
