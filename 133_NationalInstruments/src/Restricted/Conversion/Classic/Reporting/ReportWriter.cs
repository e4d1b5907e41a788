/*
 * Writes two text reports for a set of conversion entries: a tab-separated results file with
 * status lines for failures, passes and warnings, and a dependencies file that lists each entry's
 * dependencies as "a -> b" lines. Both public methods build a lazy sequence of lines with an
 * iterator and pass it to WriteLines. WriteLines creates or truncates the output file and writes
 * each line as UTF-8 ending in CRLF. Because the sequences are lazy, entry messages and
 * dependencies are read only while the file is open and being written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.Conversion.Classic.Reporting
{
    internal class ReportWriter
    {
        public static void WriteResultsFile(string outputPath, IEnumerable<ConversionEntry> entries)
        {
            WriteLines(outputPath, GetResultsEntries(entries));
        }

        public static void WriteDependenciesFile(string outputPath, IEnumerable<ConversionEntry> entries, ISet<LVPath> excludedDependencies)
        {
            WriteLines(outputPath, GetDependenciesEntries(entries, excludedDependencies));
        }

        /// <summary>
        /// FileMode.Create replaces any existing file, and Encoding.UTF8.GetBytes emits no byte
        /// order mark, so the file starts directly with the first line.
        /// </summary>
        private static void WriteLines(string outputPath, IEnumerable<string> lines)
        {
            using (FileStream fileStream = LongPathFile.Open(outputPath, FileMode.Create, FileAccess.Write))
            {
                foreach (var line in lines)
                {
                    byte[] resultsLine = Encoding.UTF8.GetBytes(line + "\r\n");
                    fileStream.Write(resultsLine, 0, resultsLine.Length);
                }
            }
        }

        /// <summary>
        /// Each line has the form "disk path, tab, status, tab, first message line"; a null entry
        /// yields a fixed fail line with literal text in place of the path.
        /// </summary>
        private static IEnumerable<string> GetResultsEntries(IEnumerable<ConversionEntry> entries)
        {
            // Tracks which classic files have already had their own error log reported, so
            // messages logged on a file shared by several entries appear only with the first such
            // entry.
            var classicFileLogsWritten = new HashSet<ClassicFile>();
            foreach (var entry in entries)
            {
                if (entry == null)
                {
                    yield return "Could not find entry\tFail\t1";
                    continue;
                }

                IEnumerable<ConversionMessage> messages = entry.ErrorLog.Messages;
                // Add returns true only the first time a classic file is seen, and only then are
                // that file's messages placed before the entry's own.
                if (classicFileLogsWritten.Add(entry.ClassicFile))
                {
                    messages = entry.ClassicFile.ErrorLog.Messages.Concat(messages);
                }
                var failureMessages = messages.Where(ConversionMessage.IsFailure);
                var otherMessages = messages.Where(m => !ConversionMessage.IsFailure(m));
                var comparer = new ConversionMessageComparer();
                // When there are failures, each failure's level name becomes the status and no
                // Pass or Fail line is added; without failures the phase decides, with Complete
                // giving Pass and any other phase giving Fail.
                if (failureMessages.Any())
                {
                    // otherwise there will be multiple lines for same failure
                    foreach (var fail in failureMessages.Distinct(comparer))
                    {
                        yield return FormatMessage(entry, fail.Level.ToString(), MessageLines(fail)[0]);
                    }
                }
                else if (entry.Phase == ConversionPhase.Complete)
                {
                    yield return FormatMessage(entry, "Pass", "Pass");
                }
                else
                {
                    yield return FormatMessage(entry, "Fail", "Fail");
                }
                // Every non-failure message is reported with status Warning whatever its level;
                // for example, two equal failure messages plus one note give one failure line and
                // one Warning line.
                foreach (ConversionMessage message in otherMessages.Distinct(comparer))
                {
                    yield return FormatMessage(entry, "Warning", MessageLines(message)[0]);
                }
            }
        }

        /// <summary>
        /// Converting CRLF to LF first lets the split yield one element per line with no stray
        /// carriage returns, and Split always returns at least one element, so index 0 exists even
        /// for empty text.
        /// </summary>
        private static string[] MessageLines(ConversionMessage message)
        {
            return Regex.Replace(message.Text, "\r\n", "\n").Split('\n');
        }

        private static string FormatMessage(ConversionEntry entry, string status, string message)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}", entry.ClassicFileDiskPath, status, message);
        }

        /// <summary>
        /// Entries are sorted by disk path and each entry's dependencies by their own disk path;
        /// dependencies whose path is in excludedDependencies are skipped, and a null entry gives a
        /// two-column fail line.
        /// </summary>
        private static IEnumerable<string> GetDependenciesEntries(IEnumerable<ConversionEntry> entries, ISet<LVPath> excludedDependencies)
        {
            foreach (var entry in entries.OrderBy(subEntry => subEntry?.ClassicFileDiskPath))
            {
                if (entry == null)
                {
                    yield return "Could not find entry\tFail";
                    continue;
                }

                foreach (var dependency in entry.Dependencies.Select(subDependency => subDependency.ConversionEntry).OrderBy(subDependency2 => subDependency2.ClassicFileDiskPath))
                {
                    if (!excludedDependencies.Contains(dependency.ClassicFileDiskPath))
                    {
                        yield return string.Format(CultureInfo.InvariantCulture, "{0} -> {1}", entry.ClassicFileDiskPath, dependency.ClassicFileDiskPath);
                    }
                }
            }
        }
    }
}
