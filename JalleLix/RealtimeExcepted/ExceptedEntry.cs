/*
 * Immutable exclusion entry created only through three factories. It records the value and whether
 * it is an absolute path, a process, or a file. IsFile and IsDirectory can only be true for
 * absolute entries, so a non-absolute entry is neither.
 */
using System.Diagnostics;

namespace JalleLix.RealtimeExcepted
{
    [DebuggerDisplay("Value={Value}")]
    public class ExceptedEntry
    {
        private readonly bool _isFile;
        public string Value { get; }
        public bool IsFile { get { return IsAbsolutePath && _isFile; } }
        public bool IsDirectory { get { return IsAbsolutePath && !_isFile; } }
        public bool IsAbsolutePath { get; }
        public bool IsProcess { get; }

        private ExceptedEntry(string path, bool isFile, bool isAbsolutePath, bool isProcess)
        {
            Value = path;
            _isFile = isFile;
            IsAbsolutePath = isAbsolutePath;
            IsProcess = isProcess;
        }

        public static ExceptedEntry AbsoluteEntry(string path, bool isFile)
        {
            return new ExceptedEntry(path, isFile, true, false);
        }

        /// <summary>
        /// Not absolute, so both IsFile and IsDirectory are false.
        /// </summary>
        public static ExceptedEntry NonAbsoluteEntry(string entry)
        {
            return new ExceptedEntry(entry, false, false, false);
        }

        /// <summary>
        /// The flag serves as both isFile and isAbsolutePath, so an absolute process entry counts
        /// as a file, while a non-absolute one is neither file nor directory.
        /// </summary>
        public static ExceptedEntry ProcessEntry(string exePath, bool isAbolutePath = true)
        {
            return new ExceptedEntry(exePath, isAbolutePath, isAbolutePath, true);
        }
    }
}
