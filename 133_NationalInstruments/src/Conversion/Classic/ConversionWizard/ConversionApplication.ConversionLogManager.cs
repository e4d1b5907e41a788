using System;
using NationalInstruments.Core;
using NationalInstruments.Core.Logging.Appenders;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    public partial class ConversionApplication
    {
        /// <summary>
        /// The command-line run's log: a child of the global log named with the start time, its lines written to the
        /// timestamped log file that ConversionHelper names, and the process's unhandled exceptions reported to it.
        /// </summary>
        private partial class ConversionLogManager
        {
            private bool _disposed;

            public ConversionLogManager(DateTime loggingStartedTime)
            {
                string logName = ConversionHelper.ComputeLogNameWithTimestamp(loggingStartedTime);
                _log = NationalInstruments.Core.Log.Global.AddChildLog(logName);
                _lineAppender = new SimpleFileAppender(ConversionHelper.ComputeLogPath(logName), true);
                _log.LineAppended += _lineAppender.LineAppended;
                _log.ErrorReported += OnErrorReported;
                AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
                System.Windows.Forms.Application.ThreadException += OnThreadException;
            }

            private void Dispose(bool disposing)
            {
                // A fatal error disposes before the using block does.
                if (_disposed || !disposing)
                {
                    return;
                }
                _disposed = true;
                System.Windows.Forms.Application.ThreadException -= OnThreadException;
                AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
                _log.ErrorReported -= OnErrorReported;
                _log.LineAppended -= _lineAppender.LineAppended;
                _lineAppender.Dispose();
            }
        }
    }
}
