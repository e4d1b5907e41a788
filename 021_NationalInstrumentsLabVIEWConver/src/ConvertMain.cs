/*
 * Entry point that builds LabVIEW product startup information and starts a new conversion
 * application with it, the command-line arguments and the Release readiness level.
 */
using System;
using NationalInstruments.Conversion.Classic.ConversionWizard;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Application;
using NationalInstruments.Shell;

namespace NationalInstruments.LabVIEW.Convert.ConversionToolWizard
{
    public static class ConvertMain
    {
        /// <summary>
        /// Runs the main thread in a single-threaded COM apartment, which Windows UI components
        /// generally require.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            var labviewStartupInfo = new LabVIEWDeclareProductInformation();
            ConversionApplication conversionApplication = new ConversionApplication();
            // The cast calls CreateStartupInfo through the ProductInformation type.
            conversionApplication.StartApplication(args, ((ProductInformation)labviewStartupInfo).CreateStartupInfo(), CodeReadiness.Release);
        }
    }
}
