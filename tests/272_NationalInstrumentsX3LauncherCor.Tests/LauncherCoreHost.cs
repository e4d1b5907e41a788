using System;
using System.Threading;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Communication.SocketServer;

namespace NationalInstruments.X3.LauncherCore.Tests
{
    /// <summary>
    /// Test helper: one launcher run, joined the way the launcher's exe (not in the tree) joins 272: the crash
    /// manager archives the last run's logs and its report path goes to LauncherStarter; a shutdown request from the
    /// app goes to PossiblyCrashOrKillApp. args[0]: "start" builds the LauncherStarter (on Unix its constructor ends
    /// at the brick service, after the config files are written, and the brick service's half-built power notifier
    /// crashes the process from its finalizer); "kill", "crash-ui", "crash-other" (args[1] the exception text) send
    /// that shutdown request; "loaded" reports a successful load twice; "none" does nothing more. It prints one
    /// "name=value" line each ("!Type" for an exception, "null" for null). There is no display: the UI thread's
    /// Invoke (the crash dialog, then the kill) prints "ui=invoke" and ends the process with exit code 3.
    /// </summary>
    public static class LauncherCoreHost
    {
        private static int _loadCompleteRuns;

        public static int Main(string[] args)
        {
            var crashManager = new LauncherCrashManager(
                action =>
                {
                    Console.WriteLine("ui=invoke");
                    Environment.Exit(3);
                },
                action => new Thread(() => action()) { Name = "UI" }.Start(),
                action => action(),
                () => _loadCompleteRuns++,
                () => Console.WriteLine("kill=called"));

            string crashReportPath = null;
            Print("crashReportPath", () => crashReportPath = crashManager.InitializeAndReturnCrashReportPathIfCreated());

            var launchFailure = LauncherCrashManager.LaunchFailureErrorStringsAndWebpage;
            Print("launchFailure.Message", () => launchFailure.Item1);
            Print("launchFailure.Title", () => launchFailure.Item2);
            Print("launchFailure.Button", () => launchFailure.Item3);
            Print("launchFailure.Webpage", () => launchFailure.Item4);

            switch (args[0])
            {
                case "start":
                    Print("starter", () => new LauncherStarter(crashReportPath).ToString());

                    // On Unix the power notifier's finalizer crash comes now rather than in the runtime's shutdown,
                    // where the exit would wait for the finalizer thread.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    break;
                case "loaded":
                    crashManager.LoadComplete(true);
                    crashManager.LoadComplete(true);
                    Print("loadCompleteRuns", () => _loadCompleteRuns.ToString());
                    break;
                default:
                    var request = new AppShutdownRequest
                    {
                        KillApp = args[0] == "kill",
                        CrashAppUIThread = args[0] == "crash-ui",
                        CrashAppOtherThread = args[0] == "crash-other",
                        CrashAppExceptionString = args.Length > 1 ? args[1] : null,
                    };
                    Print("shutdown", () => crashManager.PossiblyCrashOrKillApp(new ShutdownEventArgs(request)).ToString());
                    if (request.CrashAppUIThread || request.CrashAppOtherThread)
                    {
                        // The crash ends the process through the unhandled-exception handler.
                        Thread.Sleep(30000);
                        return 1;
                    }
                    break;
            }
            return 0;
        }

        private static void Print(string name, Func<string> read)
        {
            string value;
            try
            {
                value = read() ?? "null";
            }
            catch (Exception e)
            {
                value = "!" + e.GetType().Name;
            }
            Console.WriteLine(name + "=" + value);
        }
    }
}
