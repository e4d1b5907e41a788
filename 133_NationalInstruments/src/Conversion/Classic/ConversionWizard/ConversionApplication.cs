using System;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.Logging.Appenders;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Licensing;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.ConversionWizard;
using NationalInstruments.Restricted.Conversion.CommandLine;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic;
using NationalInstruments.Shell;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Represents the startup work for the conversion tool that does not require the main window.
    /// </summary>
    [AllowSharp(NationalInstruments.Restricted.RestrictionLevels.Sharp11)]
    [AllowSharp(NationalInstruments.Restricted.RestrictionLevels.WPFInitialized)]
    public partial class ConversionApplication
    {
        private static LicenseActivationStorage _licenseActivationStorage;

        internal static LicenseActivationStorage LicenseActivationStorage
        {
            get
            {
                // Special case when we're in test code (or an LLB)
                if (GlobalTestingState.IsInTestCode && _licenseActivationStorage == null)
                {
                    // Special-case code to make sure we make explicit TryGet calls
                    // and we aren't depending on RequireFeature in automated tests.
                    _licenseActivationStorage = new LicenseActivationStorage();
                    _licenseActivationStorage.IgnoreLicenseChecking();
                    _licenseActivationStorage.FinishProductActivation();
                }
                return _licenseActivationStorage;
            }

            private set
            {
                _licenseActivationStorage = value;
            }
        }

        /// <summary>
        /// Start the application, should be called *before* .Run()
        /// </summary>
        /// <param name="args">Command line arguments</param>
        /// <param name="startupInfo">The startup info of the product that starts the tool</param>
        /// <param name="codeReadiness">The minimum <see cref="CodeReadiness"/> for the current application</param>
        public void StartApplication(string[] args, StartupInfo startupInfo, CodeReadiness codeReadiness)
        {
            // In case we are running in command line mode, attach to whatever console
            // was opened up by the exe that invoked the conversion tool main entry point
            OutputHandles previousStdHandles;
            NativeMethods.AttachToConsole(out previousStdHandles);

            // Record application startup time
            var loggingStartedTime = System.DateTime.Now;

            // Setup our licensing
            ActivateLicenses(args, startupInfo);
            // If startup without required products, return and the app should shutdown
            if (LicenseActivationStorage.ProductLicenseCheckPassed)
            {
                CodeReadinessSupport.ReadinessLevel = codeReadiness;
                ConversionUsageMessage.LogCommandLineArgs(args);
                using (var conversionLogManager = new ConversionLogManager(loggingStartedTime))
                {
                    if (EnumerableHelper.ToSafeEnumerable(args).Any(arg => arg.Contains("\"")))
                    {
                        return;
                    }

                    ConversionToolMode mode;
                    Collection<string> processedArgs;
                    if (!CommandLineUtilities.TryParseConversionToolModeArgument(args, conversionLogManager.Log, out mode, out processedArgs))
                    {
                        return;
                    }

                    ConversionUsageMessage.LogToolMode(mode.ToString());
                    var tool = CreateCommandLineToolMode(mode, codeReadiness);
                    tool.Run(processedArgs, conversionLogManager.Log);
                }
            }
        }

        private CommandLineToolMode CreateCommandLineToolMode(ConversionToolMode conversionToolMode, CodeReadiness codeReadiness)
        {
            switch (conversionToolMode)
            {
                case ConversionToolMode.Convert:
                    return new ConvertToolMode(codeReadiness);
                
                case ConversionToolMode.MigrateAPI:
                    return new MigrateAPIToolMode();
                
                case ConversionToolMode.ValidateMapping:
                    return new ValidateMappingToolMode();
                
                default:
                    return new BasicObjectScripterToolMode();
            }
        }

        private partial class ConversionLogManager : IDisposable
        {
            private readonly CoreEventLog _log;
            private readonly SimpleFileAppender _lineAppender;

            private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
            {
                var exception = e.ExceptionObject as Exception;
                if (exception != null)
                {
                    Log.ReportError(582909346u, exception);
                }
                else
                {
                    Log.ReportError(2538590535u, e.ExceptionObject.ToString());
                }
            }

            private void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
            {
                Log.ReportError(170590504u, e.Exception);
            }

            public CoreEventLog Log
            {
                get
                {
                    return _log;
                }
            }

            private void OnErrorReported(object sender, ErrorReportedEventArgs e)
            {
                _lineAppender.LineAppended(this, new LineAppendedEventArgs(System.DateTime.UtcNow, System.Threading.Thread.CurrentThread, _log, e.FullMessage));
                if (e.ErrorType == ReportedErrorType.FatalError || e.ErrorType == ReportedErrorType.UnhandledException)
                {
                    Dispose(true);
                    Environment.Exit(-1);
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Activate all necessary licenses and products by calling registered licensing providers from applicationPath.
        /// This must be called after the UI thread is initialized because some providers might require a UI thread.
        /// </summary>
        /// <param name="args">Command line arguments.</param>
        /// <param name="startupInfo">Product startup info.</param>
        private static void ActivateLicenses(string[] args, StartupInfo startupInfo)
        {
            if (LicenseActivationStorage != null)
            {
                throw new InvalidOperationException("License activation has already occurred");
            }

            ILicensingProvider licensingProvider = (startupInfo != null) ? (ILicensingProvider)startupInfo.CreateLicensingProvider() : null;

            var enableUI = !NationalInstruments.Core.CodeReadinessSupport.AllowReadiness(CodeReadiness.UI);

            // check if the /AutoRun is set on the command line options
            if (args != null && args.Contains("--AutoRun"))
            {
                enableUI = false;
            }

            if (!enableUI)
            {
                // don't provide the licensing provider unless we are enabling the UI
                licensingProvider = null;
            }

            LicenseActivationStorage = new LicenseActivationStorage();
            if (licensingProvider != null)
            {
                licensingProvider.ActivateProductLicenses(LicenseActivationStorage);
            }
            else
            {
                LicenseActivationStorage.IgnoreLicenseChecking();
            }

            LicenseActivationStorage.FinishProductActivation();
        }

        internal static void UseEditorApplicationLicenseStorage(ICompositionHost editorHost)
        {
            var applicationFeatureSet = editorHost.GetSharedExportedValue<IApplicationFeatureSet>() as ApplicationFeatureSet;
            if (applicationFeatureSet != null)
            {
                LicenseActivationStorage = applicationFeatureSet.LicenseActivationStorage;
            }
        }
    }
}
