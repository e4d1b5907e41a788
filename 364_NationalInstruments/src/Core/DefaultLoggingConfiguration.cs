using NationalInstruments.Core.IO;
using NationalInstruments.Core.Resources;
using NationalInstruments.DynamicProperties;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Describes the default behavior of automatically logging general failures to a file on disk
    /// and crash reports.
    /// </summary>
    /// <remarks>The <see cref="ProductSimpleCrashReportingDefault"/> property should be set first
    /// in the application's configuration. <see cref="Setup"/> should be called next to enable
    /// simple crash reporting. Generally it makes sense to call <see cref="ShowPreviousRunErrorDialogIfNecessary"/>
    /// immediately after Setup() as well so that errors from the previous run can be known immediately
    /// and do not have to be explicitly looked for.</remarks>
    public static class DefaultLoggingConfiguration
    {
        /// <summary>
        /// Null until first read, then cached, so the preference and default are read only once per
        /// process.
        /// </summary>
        private static bool? _productGetsSimpleCrashReporting;
        private static bool _exceptionHasBeenShown;
        private static bool _wasSetup = false;
        private static StreamWriter _streamWriter;
        /// <summary>
        /// Serializes error dialogs so only one background dialog thread runs at a time.
        /// </summary>
        private static readonly object _errorSyncObject;
        /// <summary>
        /// Appended to log file names so two errors within the same second get different files.
        /// </summary>
        private static int _errorLogCounter;

        static DefaultLoggingConfiguration()
        {
            _errorSyncObject = new object();
            ShowInternalErrors = false;
            OnlyShowOneErrorDialogOnetime = true;
            // Set before any read of ProductGetsSimpleCrashReporting; because that value is
            // cached, changing this default after the first read has no effect.
            ProductSimpleCrashReportingDefault = ProductSimpleCrashReportingDefault.AlwaysOff;
        }

        /// <summary>
        /// If true, an error dialog will only be shown to the user one time.
        /// </summary>
        public static bool OnlyShowOneErrorDialogOnetime
        {
            get;
            set;
        }

        /// <summary>
        /// Controls the default behavior of whether crashes are reported to the user
        /// on future runs of the application when the user has not explicitly
        /// opted in or out.
        /// </summary>
        public static ProductSimpleCrashReportingDefault ProductSimpleCrashReportingDefault
        {
            get;
            set;
        }

        /// <summary>
        /// True if the product has turned on simple crash reporting.
        /// </summary>
        public static bool ProductGetsSimpleCrashReporting =>
            _productGetsSimpleCrashReporting ??
            (_productGetsSimpleCrashReporting =
            PreferencesHelper.GetPreference(typeof(DefaultLoggingConfiguration), "ProductGetsSimpleCrashReporting",
            DefaultSimpleCrashReportingValue)).Value;

        private static bool DefaultSimpleCrashReportingValue
        {
            get
            {
                switch (ProductSimpleCrashReportingDefault)
                {
                    case ProductSimpleCrashReportingDefault.OnWhenNotRelease:
                        try
                        {
                            // Reporting stays on unless the assembly file version string contains
                            // "f"; a version that cannot be formatted counts as on.
                            return !typeof(DefaultLoggingConfiguration).Assembly.GetName().Version
                                            .ToAssemblyFileVersionString().Contains(LocalizationHelpers.NotLocalized("f"));
                        }
                        catch (ArgumentException)
                        {
                            return true;
                        }
                    case ProductSimpleCrashReportingDefault.AlwaysOn:
                        return true;
                    case ProductSimpleCrashReportingDefault.AlwaysOff:
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Never set here, so it stays false: appended lines go only to Trace, and usage reports go
        /// to the run log.
        /// </summary>
        private static bool ProductWantsWriteLinesLoggedToFile
        { get; set; }

        /// <summary>A flag that dictates whether errors that are marked as "Internal" should be
        /// reported to the user with an error dialog. USERS SHOULD NEVER SEE INTERNAL ERROR DIALOGS.
        /// Even if internal errors do not cause a dialog to be reported, a log file and StreamWriter
        /// is still produced and is available for review for developers to trace the assert.</summary>
        public static bool ShowInternalErrors
        {
            get;
            set;
        }

        private static void EnsureDirectoryExists(string path)
        {
            if (!LongPathDirectory.Exists(path))
            {
                LongPathDirectory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Configures the default handling for errors.
        /// Log messages are written to the Trace class.
        /// Errors are shown within a modal dialog box.
        /// Optionally simple crash reporting can be enabled through the global logging properties.
        /// </summary>
        /// <remarks>It is recommended that this be the first method called in the MainWindow()
        /// constructor of the <see cref="Application"/>. Then after the InitializeComponents()
        /// method is called is when the call to <see cref="ShowPreviousRunErrorDialogIfNecessary"/>
        /// should be placed.</remarks>
        public static void Setup()
        {
            // If somebody has handled the error event then don't assume they only want default behavior
            var defaultLog = (DefaultLog)Log.Global;
            // Returns before _wasSetup is set, so Cleanup later does nothing either.
            if (defaultLog.HasEventListeners)
            {
                return;
            }

            _wasSetup = true;
            Log.Global.LineAppended += DefaultLineAppended;
            Log.Global.ErrorReported += DefaultErrorReported;

            if (ProductGetsSimpleCrashReporting)
            {
                Log.Global.UsageReported += DefaultUsageReported;
                try
                {
                    string settingsPath = PreferencesHelper.ApplicationSettingsDirectory;
                    if (settingsPath != null)
                    {
                        EnsureDirectoryExists(settingsPath);
                        // FileMode.Create truncates the previous run's log; the crash path file
                        // still points at its own separate error log.
                        _streamWriter = new StreamWriter(LongPathFile.Open(CurrentRunLogPath, FileMode.Create, FileAccess.Write));
                    }
                }
                catch (IOException)
                {
                    // If the log file can't be created, just drop the exception and don't do the logging,
                    // it's not worth shutting the program down.
                }
            }
        }

        /// <summary>
        /// Cleans up the settings set up by this class.
        /// </summary>
        public static void Cleanup()
        {
            if (!_wasSetup)
            {
                return;
            }

            _wasSetup = false;

            Log.Global.LineAppended -= DefaultLineAppended;
            Log.Global.ErrorReported -= DefaultErrorReported;

            // The preference is cached, so this matches the branch Setup took and unsubscribes
            // exactly what was subscribed.
            if (ProductGetsSimpleCrashReporting)
            {
                Log.Global.UsageReported -= DefaultUsageReported;
                if (_streamWriter != null)
                {
                    _streamWriter.Close();
                    _streamWriter = null;
                }
            }
        }

        /// <summary>
        /// This method should be called to determine if an error has occurred in a previous run,
        /// and, if one has, to present the user appropriate information to begin diagnosing the problem.
        /// </summary>
        /// <remarks>This method should always be called immediately after <see cref="InitializeComponents"/>
        /// within the <see cref="MainWindow"/> constructor.</remarks>
        public static void ShowPreviousRunErrorDialogIfNecessary()
        {
            // The marker is deleted before the dialog, so each crash is announced once even if the
            // dialog throws.
            if (ProductGetsSimpleCrashReporting && LongPathFile.Exists(LastRunWasCrashPath))
            {
                string logFilePath = LongPathFile.ReadAllText(LastRunWasCrashPath);
                LongPathFile.Delete(LastRunWasCrashPath);
                string previousCrashMessage = LocalizationHelpers.NotLocalized("The application encountered an error the last time it was run. Information about the error has been saved at: ") + Environment.NewLine + logFilePath;
                // In Assert mode no dialog is shown and Cancel is assumed. OK is labelled "OK",
                // yet the path is copied on OK.
                var result = NIMessageBox.Mode != NIMessageBoxModes.Assert ? NIMessageBox.Show(Application.Current.MainWindow, previousCrashMessage, LocalizationHelpers.NotLocalized("Previous run error"), NIMessageBoxButton.OKCancel, null, null, LocalizationHelpers.NotLocalized("OK"), LocalizationHelpers.NotLocalized("Copy Path to Clipboard"), NIMessageBoxImage.Error) : MessageBoxResult.Cancel;
                if (result == MessageBoxResult.OK)
                {
                    PlatformClipboard.SetText(logFilePath);
                }
            }
        }


        /// <summary>
        /// Writes the line to the debug stream if it's online.
        /// </summary>
        public static void DefaultLineAppended(object sender, LineAppendedEventArgs e)
        {
            Trace.WriteLine(e.ToString());
            if (ProductWantsWriteLinesLoggedToFile && _streamWriter != null)
            {
                _streamWriter.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Writes the line to the stream writer, if ProductWantsWriteLinesLoggedToFile is false
        /// </summary>
        public static void DefaultUsageReported(object sender, UsageReportedEventArgs e)
        {
            if (!ProductWantsWriteLinesLoggedToFile && _streamWriter != null)
            {
                _streamWriter.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Method invokes the error reporting class if the currently out of the box error
        /// reporting class is being used.
        /// </summary>
        public static void DefaultErrorReported(object sender, ErrorReportedEventArgs e)
        {
            // Don't report errors if we are under automation.
            if (AutomationState.SuppressDialogs && !PlatformDebuggerAttached.IsAttached)
            {
                return;
            }

            // Ignore errors that are internal and tagged to be ignored.
            if (e.SilentError || (e.InternalError && !ShowInternalErrors))
            {
                return;
            }

            // If exception already shown, don't show a subsequent dialog.
            // Classes like the VSC and IOTask mask errors using its own ErrorReport method
            // during which the IApplicationErrorMonitorService catches and reports the exception again.
            if (OnlyShowOneErrorDialogOnetime && _exceptionHasBeenShown)
            {
                return;
            }

            // If any of this fails, just switch to the default error reporting handler.
            var stackTrace = e.StackTrace ?? string.Empty;

            // Writing the log comes first so the error is on disk before the process may be killed
            // below.
            try
            {
                LogExceptionToDisk(e.Exception, e.Message, stackTrace, e.ProductName);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // We're already in some exception handling and this has failed. Don't throw.
            }

            // If assert is the current message box mode then just return.
            if (NIMessageBox.Mode == NIMessageBoxModes.Assert || NIMessageBox.Mode == NIMessageBoxModes.NoOp)
            {
                return;
            }

            // Show the error dialog only when a debugger is attached; otherwise end the process.
            if (PlatformDebuggerAttached.IsAttached)
            {
                // Show the dialog in a different window so as to avoid reentrancy further down the call stack
                ShowErrorDialogInDifferentThread(e.ErrorType, e.Exception, e.Message, stackTrace, e.ProductName);
                return;
            }

            // Without a debugger the process ends right after the error is logged; the crash
            // marker makes the next run announce it.
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// The dialog runs on its own STA thread and dispatcher, while the caller blocks, so it
        /// never pumps the faulting thread's message queue.
        /// </summary>
        private static void ShowErrorDialogInDifferentThread(ReportedErrorType errorType, Exception exception, string message, string stackTrace, string productName)
        {
            (Exception exception, string stackTrace, string message) info = (exception: exception, stackTrace: stackTrace, message: message);
            try
            {
                string subExceptionMessage = null;

                lock (_errorSyncObject)
                {
                    bool debugBreak = false;
                    var startupPosition = new SMPoint(double.NaN, double.NaN);
                    var app = Application.Current;
                    // MainWindow is read only on the UI thread; elsewhere the position stays NaN
                    // and the dialog centers on screen.
                    var window = app?.CheckAccess() == true ? app.MainWindow : null;
                    if (window != null)
                    {
                        startupPosition = new SMPoint(window.Left + window.ActualWidth / 2, window.Top + window.ActualHeight / 2);
                    }
                    Thread thread = new Thread(() =>
                    {
                        try
                        {
                            // this sync context makes async ui commands get dispatched on this dispatcher from other threads
                            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Dispatcher.CurrentDispatcher));
                            // Any exception inside the dialog's dispatcher is swallowed and shuts
                            // it down, so Join below always returns.
                            Dispatcher.CurrentDispatcher.UnhandledException += delegate (object o, DispatcherUnhandledExceptionEventArgs e)
                            {
                                // no matter what this dispatcher has to exit
                                e.Handled = true;
                                subExceptionMessage = GetFailureMessageDuringErrorHandler(e.Exception);
                                Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
                            };

                            // calls to update layout will flush the queue and run the posted tasks
                            // so this sets up a queue of tasks to be run
                            Dispatcher.CurrentDispatcher.BeginInvoke(
                                new Action(() =>
                                {
                                    try
                                    {
                                        WindowStartupLocation startupLocation = startupPosition.IsInvalid ? WindowStartupLocation.CenterScreen : WindowStartupLocation.Manual;
                                        AppErrorReportDialog errorDialog = info.exception == null
                                            ? new AppErrorReportDialog(info.message, info.stackTrace)
                                            {
                                                WindowStartupLocation = startupLocation
                                            }
                                            : new AppErrorReportDialog(info.exception, info.stackTrace)
                                            {
                                                WindowStartupLocation = startupLocation
                                            };
                                        // Closing the dialog ends the dispatcher loop, letting the
                                        // thread finish and the caller continue.
                                        errorDialog.Closed += (s, x) =>
                                        {
                                            debugBreak = errorDialog.BreakIntoDebugger;
                                            // exit the dispatcher
                                            Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
                                        };
                                        if (!startupPosition.IsInvalid)
                                        {
                                            errorDialog.Left = startupPosition.X - errorDialog.Width / 2;
                                            errorDialog.Top = startupPosition.Y - errorDialog.Height / 2;
                                        }
                                        errorDialog.Show();
                                        errorDialog.Focus();
                                    }
                                    catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                                    {
                                        subExceptionMessage = GetFailureMessageDuringErrorHandler(ex);
                                        Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
                                    }
                                }));
                            // run the dispatcher
                            Dispatcher.Run();
                        }
                        catch (Exception ex) when (ExceptionHelper.ShouldUnhandledThreadExceptionBeCaught(ex))
                        {
                            ExceptionHelper.RecordUnhandledThreadException(ex);
                            try
                            {
                                subExceptionMessage = GetFailureMessageDuringErrorHandler(ex);
                                subExceptionMessage += ex.ToString();
                            }
                            catch (Exception exc) when (ExceptionHelper.ShouldExceptionBeCaught(exc))
                            {
                                // if there's a problem with this code there's nowhere safe to report it.
                                subExceptionMessage += LocalizedStrings.DefaultLoggingConfiguration_ShowErrorDialogInDifferentThread_UnknownError;
                            }
                        }
                    });
                    thread.SetApartmentState(ApartmentState.STA);
                    // As a background thread it cannot keep the process alive if the application
                    // exits while the dialog is open.
                    thread.IsBackground = true;
                    thread.Start();

                    // wait for thread to exit
                    thread.Join();

                    if (debugBreak && PlatformDebuggerAttached.IsAttached)
                        Debugger.Break();

                    // Set only after a dialog attempt, which with OnlyShowOneErrorDialogOnetime
                    // suppresses every later dialog.
                    _exceptionHasBeenShown = true;
                }

                // back on UI thread since we've exited the backgorund dispatcher
                if (subExceptionMessage != null)
                {
                    // Posted rather than shown inline so the failure notice appears on the UI
                    // thread once the caller has unwound.
                    PlatformDispatcher.UIDispatcher.BeginInvoke(
                        delegate { return true; },
                        () =>
                        {
                            NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DefaultLoggingConfiguration_ErrorDisplayingDialogMessage_Format, subExceptionMessage), LocalizedStrings.Error, NIMessageBoxButton.Close, MessageBoxImage.Hand);
                        }, "ShowErrorDialogInDifferentThread");
                }
            }
            catch (Exception inner) when (ExceptionHelper.ShouldExceptionBeCaught(inner))
            {
                // Don't kill the program if we are under automation.
                if (AutomationState.SuppressDialogs)
                {
                    return;
                }

                // If there was some error attempting to show the dialog box, kill the app so it doesn't hang.
                Process.GetCurrentProcess().Kill();
            }
        }

        private static string GetFailureMessageDuringErrorHandler(Exception exception)
        {
            // Invariant culture keeps the exception type name and line break format fixed in the
            // text that is shown.
            return string.Format(CultureInfo.InvariantCulture, LocalizedStrings.DefaultLoggingConfiguration_ShowErrorDialogInDifferentThread_OriginalException_Format, exception == null ? "<null>" : exception.GetType().FullName, Environment.NewLine);
        }

        /// <summary>Gets the path to the file that is written to when the program crashes.</summary>
        public static string LastRunWasCrashPath => LongPath.Combine(PreferencesHelper.ApplicationSettingsDirectory,
                                                   "last-crash-path-6F3DD012-9F27-4EDC-912A-5281BED36611.txt");

        /// <summary>Gets the path to the file that contains logging events for the current run.</summary>
        public static string CurrentRunLogPath => LongPath.Combine(PreferencesHelper.ApplicationSettingsDirectory,
                                     "current-run-log-6F3DD012-9F27-4EDC-912A-5281BED36611.txt");

        /// <summary>
        /// Every error gets a new file, and the crash marker is overwritten to point at the newest
        /// one.
        /// </summary>
        private static void LogExceptionToDisk(Exception exception, string message, string stackTrace, string productName)
        {
            string settingsPath = PreferencesHelper.ApplicationSettingsDirectory;

            // Build the file path.
            productName = AppErrorReportDialog.GetValidProductName(productName);
            string loggerFileName = GetLoggingFileName(productName, _errorLogCounter);
            _errorLogCounter++;
            string filepath = LongPath.Combine(settingsPath, loggerFileName);

            EnsureDirectoryExists(settingsPath);

            using (StreamWriter sw = new StreamWriter(filepath, false))
            {
                if (sw != null)
                {
                    string loggingInfo = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DefaultLoggingConfiguration_ErrorMessage_Format, productName + Environment.NewLine, Environment.NewLine + "\t" + message + Environment.NewLine + Environment.NewLine + AppErrorReportDialog.GetErrorReportDetail(exception, stackTrace));
                    sw.Write(loggingInfo);
                    // The run log is closed so its contents can be read back and appended here;
                    // after this, later lines are no longer logged to it.
                    if (_streamWriter != null)
                    {
                        _streamWriter.Close();
                        // ensure the two don't write to file at the same time.
                        _streamWriter = null;

                        sw.Write(Environment.NewLine + Environment.NewLine + LocalizationHelpers.NotLocalized("Log follows: ") + Environment.NewLine);

                        sw.Write(LongPathFile.ReadAllText(CurrentRunLogPath));
                    }
                }

                // The marker is written even without a run log, so the next start still reports
                // this error's file.
                LongPathFile.WriteAllText(LastRunWasCrashPath, filepath);
            }
        }

        private static string GetLoggingFileName(string productName, int logCounter)
        {
            // Example: "App", counter 3 at 14:05:09 on 2 Jan 2024 gives
            // "App_Error_Log_2024-01-02__14-05-09_3.txt".
            return productName + LocalizationHelpers.NotLocalized("_Error_Log_") + DateTime.Now.ToString(LocalizationHelpers.NotLocalized("yyyy-MM-dd__HH-mm-ss"), CultureInfo.InvariantCulture) + "_" + logCounter.ToString(CultureInfo.InvariantCulture) + ".txt";
        }
    }
}
