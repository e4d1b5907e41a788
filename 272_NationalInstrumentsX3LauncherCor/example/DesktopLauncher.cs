// The desktop launcher example (written new: the launcher window that hosted LauncherStarter is not in the tree). It
// does that window's part and no more: it makes the launcher (ports, the token file the editor reads, the web server,
// the launcher and brick services on the socket server), starts it, and starts the X3 editor's exe (134), which finds
// the launcher through the token file; it ends when the editor ends.
using System;
using System.Diagnostics;
using System.IO;

namespace NationalInstruments.X3.LauncherCore.Example
{
    public static class DesktopLauncher
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string editor = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NationalInstrumentsX3TestApp.exe");
            using (var launcher = new LauncherStarter(null))
            {
                Console.WriteLine("Launcher made: token file written.");
                launcher.Start();
                Console.WriteLine("Launcher started; starting " + editor);
                using (var process = Process.Start(editor))
                {
                    process.WaitForExit();
                    Console.WriteLine("The editor exited with " + process.ExitCode);
                    return process.ExitCode;
                }
            }
        }
    }
}
