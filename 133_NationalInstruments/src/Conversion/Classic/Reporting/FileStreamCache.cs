/*
 * Hands out one FileStream per ConversionPackage, opening it on first request and reusing it
 * afterward, with each access serialized on the cache instance. TestLogger is process-wide static
 * state that records command-line option values only while CommandLineTest is true.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion.ConversionReport;

namespace NationalInstruments.Conversion.Classic.Reporting
{
    /// <summary>
    /// This exists since the existing FileDirectoryCache is not thread safe and we decided
    /// that modifying that FileDirectoryCache could have unknown consequences.
    /// </summary>
    internal sealed class FileStreamCache
    {
        /// <summary>
        /// Synchronized locks on this instance, so two concurrent callers for the same package
        /// cannot both open the file.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public FileStream GetOrCreateFileStream(ConversionPackage package, string filePath)
        {
            FileStream fileStream;
            // Keyed by package only, so a later call for a cached package returns its stream even
            // if filePath differs.
            if (!_fileStreams.TryGetValue(package, out fileStream))
            {
                // If the directory cannot be created, the method returns null and caches nothing,
                // so the next call tries again.
                if (!ConversionReportHelper.TryCreateDirectoryIfNeeded(LongPath.GetDirectoryName(filePath)))
                {
                    return null;
                }

                try
                {
                    // FileMode.Create truncates any existing file, which is why the stream is
                    // opened once and then reused.
                    fileStream = LongPathFile.Open(filePath, FileMode.Create);
                    _fileStreams[package] = fileStream;
                }
                catch (PathTooLongException)
                {
                    // An over-long path also yields null instead of an exception; other open
                    // failures propagate to the caller.
                    return null;
                }
            }

            return fileStream;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Clear()
        {
            _fileStreams.Clear();
        }

        /// <summary>
        /// Read and written only inside the Synchronized methods.
        /// </summary>
        private readonly Dictionary<ConversionPackage, FileStream> _fileStreams =
            new Dictionary<ConversionPackage, FileStream>();
    }

    public static class TestLogger
    {
        public static bool CommandLineTest
        {
            get { return _commandLineTest; }
            set { _commandLineTest = value; }
        }

        public static HashSet<string> CommandLineOptionsAvailable => _commandLineOptionsAvailable;

        public static Dictionary<string, string> LoggedCommandLineMessages => _loggedCommandLineMessages;

        public static void LogCommandLine(string name, bool value)
        {
            // Invariant culture gives "True" or "False" regardless of the current locale.
            LogCommandLine(name, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public static void LogCommandLine(string name, string value)
        {
            if (CommandLineTest)
            {
                // The last write wins: logging the same name twice keeps only the newer value.
                _loggedCommandLineMessages[name] = value; // There is no UI left so one overwrite is enough.
            }
        }

        public static void AddOptions(string option)
        {
            _commandLineOptionsAvailable.Add(option);
        }

        private static bool _commandLineTest = false;
        private static Dictionary<string, string> _loggedCommandLineMessages = new Dictionary<string, string>();
        private static HashSet<string> _commandLineOptionsAvailable = new HashSet<string>();
    }
}
