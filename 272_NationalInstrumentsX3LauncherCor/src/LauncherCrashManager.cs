namespace NationalInstruments.X3.LauncherCore
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.ExceptionServices;
    using System.Security;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using NationalInstruments.X3.ClientInterfaces;
    using NationalInstruments.X3.Communication.SocketServer;
    using NationalInstruments.X3.LauncherBase;
    using NationalInstruments.X3.ServerInterfaces;
    using NationalInstruments.X3.Shared;
    using Microsoft.Win32;
    using System.Xml.Linq;

    /// <summary>
    /// Manages the threads and calls to kill or crash the launcher, while informing the user of the reason.
    /// </summary>
    public class LauncherCrashManager
    {
        /// <summary>
        /// Prevents a second crash dialog being displayed when different crash requests are received simultaneously via different mechanisms.
        /// </summary>
        private static bool _crashDialogAlreadyDisplayed = false;

        /// <summary>
        /// Object to lock in the initialization singleton pattern for launch-failure error strings.
        /// </summary>
        private static object _launchFailureStringsLock = new object();

        /// <summary>
        /// Used to invoke a delegate dynamically whose type isn't known at compile time.
        /// </summary>
        private InvokeDelegate _invokeOnUIThreadDelegate;

        /// <summary>
        /// Used to begin-invoke a delegate dynamically whose type isn't known at compile time.
        /// </summary>
        private InvokeDelegate _beginInvokeOnUIThreadDelegate;

        /// <summary>
        /// Object used to lock code to ensure the third-party load complete action is called once.
        /// </summary>
        private object _lockObjectToOnlyActOnFirstLoadCompleteCall = new object();

        /// <summary>
        /// Object used to lock code to ensure fields that have path-dependent code changes don't change in
        /// the middle of that code if another thread changes the field value in the mean time.
        /// </summary>
        private object _lockObjectForFieldAccess = new object();

        /// <summary>
        /// Whether the LoadComplete method has successfully been called.
        /// </summary>
        private bool _loadCompleteCalled;

        /// <summary>
        /// Whether LoadComplete( true ) has been called.  Since it's possible that it will be called
        /// multiple times, this is here to ensure (a) that it works and (b) we can track whether the app
        /// successfully launched.
        /// </summary>
        private bool _successfulLoadCalled;

        /// <summary>
        /// Third-party action that gets invoked when load failure (on either end) is detected.
        /// </summary>
        private InvokeDelegate _loadCompleteActionInvoker;

        /// <summary>
        /// Action to take if sl-side loading succeeds (include failures, but success hsould yield success).
        /// </summary>
        private System.Action _loadCompleteAction;

        /// <summary>
        /// Action to take to kill the app when LoadComplete(false) is called.
        /// </summary>
        private System.Action _killEditorAction;

        /// <summary>
        /// Before the launch-failure-dialog related fields were put into the class,
        /// they're here to not break the old app life-cycle model.
        /// </summary>
        private static System.Tuple<string, string, string, string> _launchFailureErrorStringsAndWebpage;

        /// <summary>
        /// Initializes a new instance of the LauncherCrashManager class.
        /// </summary>
        /// <param name="invokeOnUIThreadDelegate">Delegate to invoke on the UI thread.</param>
        /// <param name="beginInvokeOnUIThreadDelegate">Delegate to begin-invoke on the UI thread.</param>
        /// <param name="loadCompleteActionInvoker">Delegate to invoke on the UI thread, in the fashion of invoke on UI thread, to do load-complete garbage.</param>
        /// <param name="loadCompleteAction">Action to invoke when load is completing.</param>
        /// <param name="killEditorAction">Action to take to kill the launcher if it's supposed to exit.</param>
        public LauncherCrashManager(
            InvokeDelegate invokeOnUIThreadDelegate,
            InvokeDelegate beginInvokeOnUIThreadDelegate,
            InvokeDelegate loadCompleteActionInvoker,
            System.Action loadCompleteAction,
            System.Action killEditorAction)
        {
            this._invokeOnUIThreadDelegate = invokeOnUIThreadDelegate;
            this._beginInvokeOnUIThreadDelegate = beginInvokeOnUIThreadDelegate;
            this._loadCompleteActionInvoker = loadCompleteActionInvoker;
            this._loadCompleteAction = loadCompleteAction;
            this._killEditorAction = killEditorAction;
            this.LocalizedEditorHasCrashedString = "LEGO MINDSTORMS EV3 has terminated unexpectedly. Please restart the application.";
        }

        /// <summary>
        /// Gets or sets the message displayed on the dialog that gets displayed when the
        /// client crashes.
        /// </summary>
        public string LocalizedEditorHasCrashedString { get; set; }

        /// <summary>
        /// Initializes any fields that can only safely be initialized inside the brick server egg.
        /// </summary>
        /// <returns>The full path to a file containing crash reports, or null if there were no prior crashes.</returns>
        public string InitializeAndReturnCrashReportPathIfCreated()
        {
            // Each entry is (name left by the previous run, archive name format or null, whether
            // its presence marks a bad run). Entries with a null format are deleted instead of
            // archived, so they only signal a bad run and never reach the crash report.
            var logFilesList = new List<Tuple<string, string, bool>>()
            {
                new Tuple<string, string, bool>("ev3-last-crash-sl-6F3DD012-9F27-4EDC-912A-5281BED36611.log", "ev3-crash-sl-{0:yyyy-MM-dd_hh-mm-ss-tt}.log", true),
                new Tuple<string, string, bool>("ev3-last-crash-wpf-6F3DD012-9F27-4EDC-912A-5281BED36611.log", "ev3-crash-wpf-{0:yyyy-MM-dd_hh-mm-ss-tt}.log", true),
                new Tuple<string, string, bool>("ev3-last-log-sl-6F3DD012-9F27-4EDC-912A-5281BED36611.log", "ev3-log-sl-{0:yyyy-MM-dd_hh-mm-ss-tt}.log", false),
                new Tuple<string, string, bool>("ev3-last-log-wpf-6F3DD012-9F27-4EDC-912A-5281BED36611.log", "ev3-log-wpf-{0:yyyy-MM-dd_hh-mm-ss-tt}.log", false),
                new Tuple<string, string, bool>("ev3-last-run-bad-6F3DD012-9F27-4EDC-912A-5281BED36611.log", null, true),
            };

            // Reorganize the logs, and see if any were from a bad run.
            var now = DateTime.Now;
            var badRunOccurred = false;
            var movedLogs = new List<string>();
            string existingPath;
            string newPath;
            foreach (var fileDefinition in logFilesList)
            {
                existingPath = Path.Combine(NationalInstruments.X3.Shared.CrashPaths.LogDirectory, fileDefinition.Item1);
                if (File.Exists(existingPath))
                {
                    if (fileDefinition.Item2 != null)
                    {
                        // All archives from one call share the single timestamp taken before the
                        // loop, so logs from the same run sort together. With the "hh" and "tt"
                        // format specifiers, 3:05:09 PM on 2024-01-02 gives
                        // "ev3-crash-sl-2024-01-02_03-05-09-PM.log". Two calls within the same
                        // second would target an existing name, and File.Move throws if the
                        // destination already exists.
                        newPath = Path.Combine(NationalInstruments.X3.Shared.CrashPaths.LogDirectory, string.Format(CultureInfo.InvariantCulture, fileDefinition.Item2, now));
                        File.Move(existingPath, newPath);
                        movedLogs.Add(newPath);
                    }
                    else
                    {
                        File.Delete(existingPath);
                    }

                    // This only ever sets the flag, so any one crash file or marker file is enough
                    // to produce a report. Plain "log" files are archived but never make the run
                    // count as bad by themselves.
                    badRunOccurred |= fileDefinition.Item3;
                }
            }

            // WPF itself can throw sporadic errors after startup when the application is shut down; in the most innocuous case these
            // errors get propagated to the UnhandledException event on closing.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(this.CurrentDomain_UnhandledException);

            // The previous run's files are moved or deleted before logging starts. Otherwise this
            // run could append to or overwrite them before they are archived.
            X3Log.Initialize();

            if (badRunOccurred)
            {
                if (!Directory.Exists(CrashPaths.CrashReportDirectory))
                {
                    Directory.CreateDirectory(CrashPaths.CrashReportDirectory);
                }

                // The report reuses the same timestamp as the archived logs, so a report can be
                // matched to its source files by name.
                var combinedCrashLogPath = Path.Combine(
                    CrashPaths.CrashReportDirectory,
                    string.Format(CultureInfo.InvariantCulture, "ev3-crashreport-{0:yyyy-MM-dd_hh-mm-ss-tt}.log", now));
                var crashLogStringBuilder = new StringBuilder();
                // Only moved files are concatenated. If the run was flagged bad solely by the
                // marker file, movedLogs is empty and the report is an empty file, but its path is
                // still returned.
                foreach (var movedLog in movedLogs)
                {
                    // A separator line and the archived file name head each section, so the
                    // sections of the combined report can be told apart.
                    crashLogStringBuilder.Append(
                        "================================================================================" + Environment.NewLine + Path.GetFileName(
                            movedLog) + Environment.NewLine + Environment.NewLine);
                    crashLogStringBuilder.Append(File.ReadAllText(movedLog));
                    crashLogStringBuilder.Append(Environment.NewLine);
                    crashLogStringBuilder.Append(Environment.NewLine);
                }

                File.WriteAllText(combinedCrashLogPath, crashLogStringBuilder.ToString());
                return combinedCrashLogPath;
            }
            
            return null;
        }

        /// <summary>
        /// Logs the unhandled exception and kills the application(s) after informing the user.
        /// </summary>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // This breaks into an attached debugger before anything is logged or the app is
            // killed, so the failing state can still be inspected. On Mac it is skipped.
            if (!Helpers.IsMac && Debugger.IsAttached)
            {
                Debugger.Break();
            }

            // The log directory may not exist yet, and File.AppendAllText does not create
            // directories.
            if (!Directory.Exists(CrashPaths.LogDirectory))
            {
                Directory.CreateDirectory(CrashPaths.LogDirectory);
            }
            
            string exceptionString = "Unhandled exception occurred at "
                                     + CrashPaths.CurrentTimeString
                                     + Environment.NewLine
                                     + X3Log.GetStringForException(e.ExceptionObject)
                                     + Environment.NewLine;
            
            // The crash is written to the WPF "last crash" file before the kill. On the next
            // start, InitializeAndReturnCrashReportPathIfCreated finds this file, archives it and
            // treats the run as bad.
            File.AppendAllText(CrashPaths.LastCrashLogPathWPF, exceptionString);

            X3Log.DebugLog.WriteLine(exceptionString);

            this.InformAndKillApp();
        }

        /// <summary>
        /// Kills the brick server and core via gracefully, with an error message that indicates there was a crash.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "TODO")]
        [SuppressMessage("Microsoft.Globalization", "CA1300:SpecifyMessageBoxOptions", Justification = "No")]
        private void InformAndKillApp()
        {
            X3Log.DebugLog.WriteLine("App trying to exit (crash)");

            var currentProcess = Process.GetCurrentProcess();
            // Refresh discards the cached values in the Process object so the memory figures below
            // reflect the moment of the crash. Each figure is right-aligned in 16 characters with
            // group separators, for example "     123,456,789".
            currentProcess.Refresh();

            X3Log.DebugLog.WriteLine(string.Format(CultureInfo.InvariantCulture, "WorkingSet64:               {0,16:N0}", currentProcess.WorkingSet64));

            // These counters are logged only on non-Mac platforms. The working set and virtual
            // size are logged on every platform.
            if (!Helpers.IsMac)
            {
                X3Log.DebugLog.WriteLine(string.Format(CultureInfo.InvariantCulture, "PagedSystemMemorySize64:    {0,16:N0}", currentProcess.PagedSystemMemorySize64));
                X3Log.DebugLog.WriteLine(string.Format(CultureInfo.InvariantCulture, "PagedMemorySize64:          {0,16:N0}", currentProcess.PagedMemorySize64));
                X3Log.DebugLog.WriteLine(string.Format(CultureInfo.InvariantCulture, "NonpagedSystemMemorySize64: {0,16:N0}", currentProcess.NonpagedSystemMemorySize64));
                X3Log.DebugLog.WriteLine(string.Format(CultureInfo.InvariantCulture, "PrivateMemorySize64:        {0,16:N0}", currentProcess.PrivateMemorySize64));
            }

            X3Log.DebugLog.WriteLine(string.Format(CultureInfo.InvariantCulture, "VirtualMemorySize64:        {0,16:N0}", currentProcess.VirtualMemorySize64));

            // The dialog and the kill are done synchronously on the UI thread, so the user sees
            // the message before the process goes away.
            this._invokeOnUIThreadDelegate(new System.Action(() =>
                {
                    // Display error before kill process
                    if (!_crashDialogAlreadyDisplayed)
                    {
                        // The flag is static and set before the dialog blocks. A second crash
                        // request arriving while the first dialog is open skips its own dialog but
                        // still runs the kill action.
                        _crashDialogAlreadyDisplayed = true;
                        System.Windows.Forms.MessageBox.Show(
                            this.LocalizedEditorHasCrashedString,
                            string.Empty,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand,
                            MessageBoxDefaultButton.Button1);
                    }

                    // Kill process
                    this._killEditorAction.Invoke();
                }));
        }

        /// <summary>
        /// Checks to see if a request came in to crash or kill the app, in which case it is crashed or killed.
        /// </summary>
        /// <param name="shutdownEventArgs">Arguments, which might contain a request to crash or kill the launcher.</param>
        /// <returns>Whether the application which instantiated this object is getting shut down (crash or kill).</returns>
        public bool PossiblyCrashOrKillApp(ShutdownEventArgs shutdownEventArgs)
        {
            // If the app is supposed to crash, attempt to do so on the UI thread.
            if (shutdownEventArgs.AppShutdownRequest.CrashAppUIThread)
            {
                // This crash is queued with BeginInvoke rather than run inline, so the exception
                // is raised on the UI thread and the caller is not blocked waiting for it. The
                // first argument, 25, is passed to CrashNested as it stands.
                this._beginInvokeOnUIThreadDelegate(new System.Action(() => Helpers.CrashNested(25, shutdownEventArgs.AppShutdownRequest.CrashAppExceptionString)));
                return true;
            }

            // If the app is supposed to crash, but only if it's not the UI thread, attempt that.
            if (shutdownEventArgs.AppShutdownRequest.CrashAppOtherThread)
            {
                // This gives a crash on a new named thread, not the UI thread. An exception there
                // goes to the UnhandledException handler registered during initialization.
                new Thread(() => Helpers.CrashNested(25, shutdownEventArgs.AppShutdownRequest.CrashAppExceptionString)) { Name = "PossiblyCrashOrKillApp" }.Start();
                return true;
            }

            // If the app is just being requested to die, do that.
            if (shutdownEventArgs.AppShutdownRequest.KillApp)
            {
                // Checks are made in order, so a crash request takes priority over a plain kill
                // request when both are set.
                this.InformAndKillApp();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Searches an xml import looking for a particular node.
        /// </summary>
        /// <param name="xDocument">Document to search in.</param>
        /// <param name="name">Name to look for.</param>
        /// <returns>The string value.</returns>
        private static string GetStringFromXDocument(XDocument xDocument, string name)
        {
            // First() throws if no "data" element has the given name. Callers rely on their catch
            // to keep the English fallbacks in that case.
            return xDocument.Root.Elements("data").Where(t => (string)t.Attribute("name") == name).First().Element("value").Value;
        }

        /// <summary>
        /// Gets the error strings and help help webpage to use if the application fails to launch.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Go away")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Go away")]
        public static Tuple<string, string, string, string> LaunchFailureErrorStringsAndWebpage
        {
            get
            {
                // The lock makes the strings and webpage get computed once and then shared by
                // every caller and instance. A failed lookup is also cached, as English text plus
                // a null webpage.
                lock (_launchFailureStringsLock)
                {
                    // call once via object design pattern
                    if (_launchFailureErrorStringsAndWebpage == null)
                    {
                        // Start out these strings with English fallbacks.
                        string errorString = "LEGO MINDSTORMS EV3 has detected a problem during launch." + Environment.NewLine + Environment.NewLine + "Press OK to close the application and get more information about fixing the problem.";
                        string dialogTitle = "LEGO MINDSTORMS EV3 Launch Problem";
                        string okButtonText = "OK";

                        var languageString = ConfigTokens.Singleton.DefaultLanguageString;
                        string localizedWebpage = null;

                        try
                        {
                            var absolutizedLauncherLocalizationDirectory = LauncherHelpers.AbsolutizePath(Pseudopaths.LauncherLocalizationDirectory);

                            var localeIfExists = Path.Combine(absolutizedLauncherLocalizationDirectory, ConfigTokens.Singleton.DefaultLanguageString);
                            string localeToUse;
                            if (Directory.Exists(localeIfExists))
                            {
                                localeToUse = localeIfExists;
                            }
                            else
                            {
                                // Fall back to picking the first available locale.
                                localeToUse = Directory.EnumerateDirectories(absolutizedLauncherLocalizationDirectory).First();
                            }

                            // The language is taken from the folder actually chosen, so the help
                            // webpage matches the language of the dialog text even after falling
                            // back.
                            languageString = Path.GetFileName(localeToUse);

                            XDocument xDocument = XDocument.Load(Path.Combine(localeToUse, "strings.xml"));
                            // The three strings are assigned one after another. If a later lookup
                            // throws, earlier ones stay localized and the rest stay in English.
                            errorString = GetStringFromXDocument(xDocument, "LaunchProblemExplanation");
                            dialogTitle = GetStringFromXDocument(xDocument, "LaunchProblemDialogTitle");
                            okButtonText = GetStringFromXDocument(xDocument, "LaunchProblemOKButtonText");
                        }
                        catch (Exception)
                        {
                            // If we fail, keep the English fallback.
                        }

                        try
                        {
                            // The sl-side sets the languagestring once and then uses that as the overwriteable indicator for tokens from
                            // the app config file, but wpf-core has no similar mechanism.  So set our languagestring in the ConfigUrls singleton each time
                            // we need it.
                            NationalInstruments.X3.LauncherBase.ConfigUrls.Singleton.SetLanguageString(languageString);
                            // A failure here leaves localizedWebpage null. OpenHelpWebpage then
                            // does nothing instead of opening a page.
                            localizedWebpage = NationalInstruments.X3.LauncherBase.ConfigUrls.Singleton.LaunchProblemURL;
                        }
                        catch (Exception)
                        {
                        }

                        _launchFailureErrorStringsAndWebpage = new Tuple<string, string, string, string>(errorString, dialogTitle, okButtonText, localizedWebpage);
                    }

                    return _launchFailureErrorStringsAndWebpage;
                }
            }
        }
 
        /// <summary>
        /// Tells this class that loading has completed; if !success, shows an error dialog that indicates the error
        /// should periodically check this.  May be called multiple times, but will show a message only once on failure.
        /// </summary>
        /// <param name="success">Whether loading succeeded; if it failed, a dialog is shown.</param>
        [SuppressMessage("Microsoft.Globalization", "CA1300:SpecifyMessageBoxOptions", Justification = "Go away")]
        public void LoadComplete(bool success)
        {
            lock (this._lockObjectForFieldAccess)
            {
                if (this._loadCompleteCalled)
                {
                    X3Log.DebugLog.WriteLine("LoadComplete received multiple times...");
                }

                if (success)
                {
                    // Success is recorded even on repeated calls. This lets a later success stop
                    // the kill that a pending earlier failure would otherwise do.
                    this._successfulLoadCalled = true;
                }

                // Any call after the first returns here, so only the first call queues the dialog
                // and the load-complete action.
                if (this._loadCompleteCalled)
                {
                    return;
                }

                this._loadCompleteCalled = true;
            }

            // Only the first call to LoadComplete should
            // have a user-interactive effect.
            lock (this._lockObjectToOnlyActOnFirstLoadCompleteCall)
            {
                // The success value captured here is the one from the first call. A failure dialog
                // is therefore shown at most once.
                this._loadCompleteActionInvoker(new System.Action(() =>
                {
                    if (!success)
                    {
                        var errorTuple = LaunchFailureErrorStringsAndWebpage;
                        MessageBox.Show(
                            errorTuple.Item1,
                            errorTuple.Item2,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand,
                            MessageBoxDefaultButton.Button1);
                        // The help page opens only after the user closes the dialog.
                        OpenHelpWebpage();
                        lock (this._lockObjectForFieldAccess)
                        {
                            // The flag is checked again after the modal dialog, under the same
                            // lock, because a LoadComplete(true) may have arrived while the dialog
                            // was open. In that case the app stays running.
                            if (!this._successfulLoadCalled)
                            {
                                this._killEditorAction.Invoke();
                            }
                        }
                    }

                    // This runs on every path through the first call, including success and a
                    // failure that led to a kill request.
                    this._loadCompleteAction.Invoke();
                }));
            }
        }

        /// <summary>
        /// Opens the "launch failed" webpage.
        /// </summary>
        private static void OpenHelpWebpage()
        {
            var errorTuple = LaunchFailureErrorStringsAndWebpage;
            if (errorTuple.Item4 != null)
            {
                System.Diagnostics.Process.Start(errorTuple.Item4);
            }
        }

        /// <summary>
        /// Immediately opens the launch-problem webpage and kills the app.
        /// </summary>
        public void DoKillAndLaunchHelpNow()
        {
            X3Log.DebugLog.WriteLine("Directly killing via DoKillAndLaunchHelpNow");
            // Unlike LoadComplete, this shows no dialog and ignores whether a successful load was
            // already reported.
            this._loadCompleteActionInvoker(new System.Action(() =>
                {
                    OpenHelpWebpage();
                    this._killEditorAction.Invoke();
                }));
        }
    }
}
