using System;

namespace NationalInstruments.ImportHardwareConfiguration
{
    /// <summary>
    /// Entry point for the application.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point for the command line interface version of the importer
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // The value returned here becomes the process exit code seen by the calling shell or
            // script.
            return ImportHardwareConfigurationApplication.RunApplication(args);
        }
    }
}
