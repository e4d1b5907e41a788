using System;
using System.Windows;
using NationalInstruments;
using NationalInstruments.LabVIEW.Application;
using NationalInstruments.Restricted.LabVIEW.Application;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.LabVIEW.Application
{
    /// <summary>
    /// This is the starting point for the LabVIEW NXG standalone executable
    /// </summary>
    public static class LabVIEWMain
    {
        /// <summary>
        /// Main starting point for LabVIEW NXG
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // The same helper decides between preparing the installation and a normal launch.
            StartupHelper helper = new StartupHelper("LabVIEW NXG");
            if (helper.ShouldPrepInstall())
            {
                // Preparing the installation never shows a splash screen, so the startup info is
                // built without one.
                helper.PrepInstall(LabVIEWDeclareProductInformation.CreateLabVIEWStartupInfo(false));
            }
            else
            {
                // Only a normal launch shows the splash screen, and the same info object goes to
                // both the helper and the shell.
                StartupInfo info = LabVIEWDeclareProductInformation.CreateLabVIEWStartupInfo(true);
                helper.Start(info);
                ShellApplication.RunStandalone(info);
                helper.Join();
            }
        }
    }
}
