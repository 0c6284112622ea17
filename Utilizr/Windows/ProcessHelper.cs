using System;
using System.Diagnostics;

namespace Utilizr.Windows
{
    public static class ProcessHelper
    {
        /// <summary>
        /// The program file of a running process; null when the process is gone or may not be
        /// read.
        /// </summary>
        public static string GetProcessFullPath(int processId)
        {
            try
            {
                using (var process = Process.GetProcessById(processId))
                    return process.MainModule?.FileName;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
