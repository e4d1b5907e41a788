/*
 * Writes result messages and timer measurements to an MSTest TestContext and skips the write when
 * the context is null. Timer output is wrapped in BEGIN DATA and END DATA markers unless
 * LogPerformanceTestPrefix has been called. That method writes the opening marker once and
 * suppresses the markers of later calls until LogPerformanceTestSuffix writes the closing one. The
 * suppression flag is static, so all callers share it.
 */
using System;
using System.Text;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace NationalInstruments.Core.TestUtilities
{
    public static class UnitTestLogger
    {
        public static void LogResult(TestContext context, string resultMessage)
        {
            if (context != null)
            {
                context.WriteLine(resultMessage);
            }
        }

        /// <summary>
        /// Set by the prefix method and cleared by the suffix method. While it is set, LogResult
        /// and LogResultLaps leave out their own markers.
        /// </summary>
        private static bool _omitPrefixAndSuffix;

        public static void LogPerformanceTestPrefix(TestContext context)
        {
            _omitPrefixAndSuffix = true;
            var header = "BEGIN DATA";
            if (context != null)
            {
                context.WriteLine(header);
            }
        }

        public static void LogPerformanceTestSuffix(TestContext context)
        {
            _omitPrefixAndSuffix = false;
            var header = "END DATA";
            if (context != null)
            {
                context.WriteLine(header);
            }
        }

        public static void LogResult(TestContext context, params TestTimer[] timers)
        {
            var logger = new StringBuilder();

            if (!_omitPrefixAndSuffix)
            {
                logger.AppendLine("BEGIN DATA");
            }

            foreach (var timer in timers)
            {
                // Each timer gives one line with the sum of its laps. For example, laps of 120 and
                // 80 for a timer named Load give "Load: 200 ms".
                logger.AppendLine(timer.Name + ": " + timer.GetTotalElapsedTime() + " ms");
            }

            if (!_omitPrefixAndSuffix)
            {
                logger.AppendLine("END DATA");
            }

            var resultMessage = logger.ToString();

            // A non-empty message always ends with a newline from AppendLine, and one
            // Environment.NewLine is trimmed because WriteLine adds its own. The message is empty
            // only when the flag is set and no timers are passed.
            if (resultMessage.Length > 0)
            {
                // remove the last new line
                resultMessage = resultMessage.Substring(0, (resultMessage.Length - Environment.NewLine.Length));

                if (context != null)
                {
                    context.WriteLine(resultMessage);
                }
            }
        }

        public static void LogResultLaps(TestContext context, params TestTimer[] timers)
        {
            var logger = new StringBuilder();
            
            if (!_omitPrefixAndSuffix)
            {
                logger.AppendLine("BEGIN DATA");
            }

            foreach (var timer in timers)
            {
                logger.Append(timer.Name + ":");

                // first is false only before the first lap, so the first value follows a space and
                // later values follow a comma. Laps of 120 and 80 give "Load: 120 ms, 80 ms".
                var first = false;
                foreach (var elapsedTime in timer.GetElapsedTimes())
                {
                    logger.Append(first ? ", " : " ");
                    first = true;
                    logger.Append(elapsedTime);
                    logger.Append(" ms");
                }

                logger.AppendLine();
            }

            if (!_omitPrefixAndSuffix)
            {
                logger.AppendLine("END DATA");
            }

            var resultMessage = logger.ToString();

            if (resultMessage.Length > 0)
            {
                // remove the last new line
                resultMessage = resultMessage.Substring(0, (resultMessage.Length - Environment.NewLine.Length));

                if (context != null)
                {
                    context.WriteLine(resultMessage);
                }
            }
        }
    }
}
