/*
 * Declares the native calls behind Configuration. Each marshals its strings as Unicode and returns
 * an int status that ExceptionBuilder.CheckErrorAndThrow checks.
 */
using System.Runtime.InteropServices;

namespace NationalInstruments.Max.Internal
{
    internal class MaxDlls
    {
        private MaxDlls()
        {
        }
        
        /// <summary>
        /// Enum arguments are marshaled as their underlying int values, so combined CopyOptions
        /// flags pass through unchanged.
        /// </summary>
        [DllImport("nipcload.dll", CharSet = CharSet.Unicode)]
        internal static extern int InvokePCUserOperation(CopyOptions option, string source, string destination, string product);

        [DllImport("NIReportGenLauncher.dll", CharSet = CharSet.Unicode)]
        internal static extern int GenerateReport(string outputFilename, ReportType reportType, string systemName, ReportOptions reportOptions);
    }
}
