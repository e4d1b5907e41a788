/*
 * Starts the command line host. The public RunApplication builds the feature set and activates
 * licenses, and returns exit code 1 if the product license check fails; otherwise it composes a
 * host and passes it to the internal RunApplication. That overload stores the writer in the static
 * _writer field and prepares a headless environment: UTF-8 redirected output, suppressed dialogs,
 * in-memory preferences and usage logging. It then builds the global command collection from help
 * text and the exported command line tools, and runs it with the arguments. While _writer is set,
 * log errors, shown message boxes and the static Write methods all print through it, and
 * CleanupBeforeExit unhooks the handler, flushes and clears it.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.IO;
using NationalInstruments.CommandLineInterface.MonoOptions;
using Ry = NationalInstruments.CommandLineInterface.Resources.LocalizedStrings;
using NationalInstruments.Licensing;
using NationalInstruments.Composition;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Shell;
using NationalInstruments.UsageDataLogging;
using NationalInstruments.Compiler;
using System.Reflection;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Threading;
using System.Globalization;
using System.Text;
using NationalInstruments.SourceModel.Envoys;

using static NationalInstruments.CommandLineInterface.Resources.LocalizedStrings;

namespace NationalInstruments.CommandLineInterface
{
    /// <summary>
    ///  This class provides methods to initializes and run the host system for the command line tools.
    /// </summary>
    public static class CommandLineInterfaceApplication
    {
        /// <summary>
        /// Set only while the internal RunApplication runs. The static Write methods and the
        /// verbose option callback reach the writer through this field, and the null-conditional
        /// calls make writes outside a run do nothing.
        /// </summary>
        private static CommandLineWriter _writer;

        /// <summary>
        /// Builds the host from the feature set's component paths, then adds the already activated
        /// licensing provider as an exported value before the shell setup runs. Parts that import
        /// ILicensingProvider therefore receive that same instance.
        /// </summary>
        private static ICompositionHost ComposeHost(ApplicationFeatureSet featureSet, ILicensingProvider licensingProvider)
        {
            var host = CompositionHost.InitializeNewHost(featureSet, featureSet.ComponentPaths);

            var hostBatch = new CompositionBatch();
            hostBatch.AddExportedValue(licensingProvider);
            host.Compose(hostBatch);

            ShellApplication.SetupHost(host, featureSet);

            return host;
        }

        /// <summary>
        /// The steps run in a fixed order. The provider is created, its assembly goes through the
        /// storage access check, licenses are activated into a new storage, and activation is
        /// finished before the storage is attached to the feature set. RunApplication reads
        /// ProductLicenseCheckPassed from that attached storage.
        /// </summary>
        private static ILicensingProvider ConfigureLicenseActivation(StartupInfo startupInfo, ApplicationFeatureSet featureSet)
        {
            var licensingProvider = startupInfo.CreateLicensingProvider();

            LicenseActivationStorage.AccessCheck(licensingProvider.GetType().Assembly);

            var licenseActivationStorage = new LicenseActivationStorage();
            licensingProvider.ActivateProductLicenses(licenseActivationStorage);
            licenseActivationStorage.FinishProductActivation();

            featureSet.LicenseActivationStorage = licenseActivationStorage;

            return licensingProvider;
        }

        /// <summary>
        /// Runs the command line interface application based on the given arguments.
        /// </summary>
        public static int RunApplication(CommandLineInterfaceSettings settings)
        {
            var featureSet = (ApplicationFeatureSet)settings.StartupInfo.CreateFeatureSet();
            // The writer is created before license activation so the not-licensed message can be
            // printed, and it is disposed only after the host's using block ends.
            using (var writer = new CommandLineWriter())
            {
                var licensingProvider = ConfigureLicenseActivation(settings.StartupInfo, featureSet);

                var appDisplayName = featureSet.ApplicationDisplayName;

                // An unlicensed product stops here before any host is composed. The code sets
                // Environment.ExitCode and also returns 1, so both the process exit code and the
                // caller see the failure.
                if (!featureSet.LicenseActivationStorage.ProductLicenseCheckPassed)
                {
                    var message = string.Format(CultureInfo.CurrentCulture, ApplicationNotLicensedMessage, appDisplayName);
                    writer.WriteError(message);
                    System.Environment.ExitCode = 1;
                    return 1;
                }

                var message2 = String.Format(CultureInfo.CurrentCulture, LoadingCLIMessage, appDisplayName);
                writer.WriteLine(message2);

                // The exit code from the command run is stored in Environment.ExitCode as well as
                // returned, matching the unlicensed path.
                using (var host = ComposeHost(featureSet, licensingProvider))
                {
                    var exitCode = RunApplication(host, writer, settings);
                    System.Environment.ExitCode = exitCode;
                    return exitCode;
                }
            }
        }

        /// <summary>
        /// Any exception from setup or from the command run becomes error text and a return value
        /// of 1. A CommandLineOperationException prints its message; if ShowToolHelp is set and at
        /// least one argument exists, the collection runs again as "help &lt;first argument&gt;",
        /// so "build --bad" prints the help for "build". An EnvoyLoadException prints only its
        /// message, and other catchable exceptions print the full report. Cleanup runs in every
        /// case.
        /// </summary>
        internal static int RunApplication(ICompositionHost host, CommandLineWriter writer, CommandLineInterfaceSettings settings)
        {
            Log.Global.ErrorReported += ErrorReported;

            CommandCollection globalCommands = null;

            try
            {
                // The assert checks that no earlier run left the shared static writer set, since a
                // second run would overwrite it.
                Log.Assert(2264935291u, _writer == null, "_writer should be not be initialized at this point.");
                _writer = writer;

                SetupCommandLineEnvironment(host);
                CheckForExeInSameDirectory(settings);
                // The header and the verbose option are added before the tool commands so they
                // appear first in help, and the verbose option must be registered before parsing.
                globalCommands = SetupGlobalCommandCollection(settings.ApplicationHelpHeader);
                AddExportedCommandsToCommandCollection(host, globalCommands);
                // The handler is attached only around the command run and removed in the finally
                // block. Message boxes shown by tools are echoed to the console, and the handler
                // does not outlive this run.
                NIMessageBox.Shown += WriteShownMessageBoxContent;
                try
                {
                    return globalCommands.Run(settings.CommandLineArguments);
                }
                finally
                {
                    NIMessageBox.Shown -= WriteShownMessageBoxContent;
                }
            }
            catch (CommandLineOperationException e)
            {
                WriteError(e.Message);

                // globalCommands is still null when setup fails before the collection is built, so
                // in that case help is never rerun.
                if (e.ShowToolHelp && globalCommands != null && settings.CommandLineArguments.Count > 0)
                {
                    globalCommands.Run(new string[] { "help", settings.CommandLineArguments[0] });
                }
                return 1;
            }
            catch (EnvoyLoadException e)
            {
                WriteError((e as Exception).Message);
                return 1;
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                WriteError(CommandLineHelpers.GetDetailedExceptionReport(e));
                return 1;
            }
            finally
            {
                CleanupBeforeExit();
            }
        }

        private static void CleanupBeforeExit()
        {
            Log.Global.ErrorReported -= ErrorReported;
            UsageDataLoggingInitializer.Cleanup();

            if (_writer != null)
            {
                _writer.Flush();
                _writer = null;
            }
        }

        /// <summary>
        /// Handles each error reported to the global log during a run. Silent errors are ignored,
        /// and so are internal errors unless ShowInternalErrors is on. Otherwise it prints the
        /// short assertion message in normal mode, or the verbose message plus the display message
        /// in verbose mode. It then cleans up and ends the process; in test code it throws instead
        /// of killing, so the test sees the failure.
        /// </summary>
        private static void ErrorReported(object sender, ErrorReportedEventArgs e)
        {
            if (e.SilentError || (e.InternalError && !DefaultLoggingConfiguration.ShowInternalErrors))
            {
                // no need to process silent errors
                // internal errors should be suppressed always in automated mode
                return;
            }

            if (_writer != null && _writer.EnabledOutputModes != CommandLineWriter.OutputModes.Verbose)
            {
                WriteError(AssertionFailureNonVerbose);
            }
            else
            {
                WriteErrorVerbose(AssertionFailureVerbose);
            }

            WriteErrorVerbose(e.DisplayMessage);

            // Cleanup must happen here because Kill ends the process without running the finally
            // block in RunApplication, which would leave buffered output unwritten.
            CleanupBeforeExit();

            if (GlobalTestingState.IsInTestCode)
            {
                throw new InvalidOperationException(e.DisplayMessage);
            }

            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// DisableDialogs suppresses dialogs, so a shown message box's text is written to standard
        /// output instead: a header line, then the message indented by two spaces.
        /// </summary>
        private static void WriteShownMessageBoxContent(object sender, NIMessageBoxShownEventArgs e)
        {
            WriteLine(DialogEncountered_Text);
            WriteLine(LocalizationHelpers.NotLocalized("  ") + string.Format(CultureInfo.CurrentCulture, DialogShowing_Message, e.Message));
        }

        /// <summary>
        /// InitializeUserPreferences sets InMemoryOnly, and it runs before DisableDialogs writes
        /// the ShowSaveDialogOnCrash preference. That preference therefore goes through the
        /// in-memory preference mode.
        /// </summary>
        private static void SetupCommandLineEnvironment(ICompositionHost host)
        {
            SetConsoleOutputEncodingForRedirectedOutput();
            InitializeApplication();
            InitializePlatformDebuggerAttachedState();
            DisableEagerCompile();
            InitializeUserPreferences(host);
            DisableDialogs();
            UsageDataLoggingInitializer.Initialize(host);
        }

        /// <summary>
        /// Runs only when check settings are given. It lists the .exe files in the application base
        /// directory, skipping this application's own file name. At least one of their names,
        /// without extension, must match the regex case-insensitively. The regex is not anchored,
        /// so "Tool" matches "MyTool.exe". If none match, the CommandLineOperationException carries
        /// the configured error string, which RunApplication prints before returning 1.
        /// </summary>
        private static void CheckForExeInSameDirectory(CommandLineInterfaceSettings settings)
        {
            if(settings.ExeInDirectoryCheckSettings == null)
            {
                return;
            }

            var exeFiles = LongPathDirectory.EnumerateFiles(AppDomain.CurrentDomain.BaseDirectory, "*.exe", SearchOption.TopDirectoryOnly)
                .Where(fileName => LongPath.GetFileName(fileName) != AppDomain.CurrentDomain.SetupInformation.ApplicationName)
                .Select(LongPath.GetFileNameWithoutExtension);

            var exeRegEx = new Regex(settings.ExeInDirectoryCheckSettings.RegexForExeThatMustBeInSameDirectory, RegexOptions.IgnoreCase);

            if (!exeFiles.Any(exeRegEx.IsMatch))
            {
                throw new CommandLineOperationException(settings.ExeInDirectoryCheckSettings.ErrorString);
            }
        }

        private static void SetConsoleOutputEncodingForRedirectedOutput()
        {
            // The encoding is set to UTF-8 only when output is redirected. Console output
            // keeps its default encoding.
            if (Console.IsOutputRedirected)
            {
                Console.OutputEncoding = Encoding.UTF8;
            }
        }

        [Obsolete("This is a temporary hack until packages can depend on PresentationFramework without a reference to the assembly")]
        private static void InitializeApplication()
        {
            // A WPF Application is created only when none exists. The constructor registers the
            // new instance as Application.Current, so it is not stored here.
            if (Application.Current == null)
            {
                new Application();
            }
        }

        private static void InitializePlatformDebuggerAttachedState()
        {
            PlatformDebuggerAttached.OverriddenAttachedState = false;
        }

        private static void DisableEagerCompile() => CompilerService.EagerCompileMode = EagerCompileMode.ForceDisableEagerCompile;

        private static void InitializeUserPreferences(ICompositionHost host)
        {
            var preferences = host.InitializePreferencesManager();

            // The feature set below needs a preferences manager, so a null result stops setup with
            // an exception.
            Verifier.VerifyValueIsNotNull(preferences, nameof(preferences));

            // Set before the feature set initializes preferences and before DisableDialogs writes
            // a preference, so both go through the in-memory mode.
            PreferencesHelper.InMemoryOnly = true;

            host.GetSharedExportedValue<IApplicationFeatureSet>().InitializePreferences(preferences);
        }

        private static void DisableDialogs()
        {
            AutomationState.SuppressDialogs = true;

            PreferencesHelper.SetPreference(
                typeof(DefaultLoggingConfiguration),
                "ShowSaveDialogOnCrash",
                false);
            NIMessageBox.Mode = NIMessageBoxModes.DefaultResultOnce;
            BaseWindow.ShowModalTestMode = true;
        }

        #region Global Commands

        /// <summary>
        /// Assembly.GetEntryAssembly can be null, for example under some test hosts, and the usage
        /// text then uses an empty executable name.
        /// </summary>
        private static CommandCollection SetupGlobalCommandCollection(string applicationHelpHeader)
        {
            // Sets up the main command usage:
            //      1. Gets the current exe filename for usage
            //      2. Creates help message for general usage
            //      3. Creates globalCommands for the command line tool usage
            //      4. Creates help message for global globalCommands type help
            //      5. Add verbose option explicitly (has to be "added" before parsing occurs)
            var exeFilename = LongPath.GetFileName(Assembly.GetEntryAssembly()?.Location ?? string.Empty);

            var globalCommands = new CommandCollection(exeFilename);

            globalCommands.Add(string.Format(CultureInfo.CurrentCulture, Help_Usage_General, exeFilename + " <COMMAND [OPTIONS]>"));
            globalCommands.Add(string.Format(CultureInfo.CurrentCulture, Help_Usage_Help, exeFilename + " help COMMAND", exeFilename + " COMMAND --help"));
            globalCommands.Add(string.Empty);
            if (!string.IsNullOrEmpty(applicationHelpHeader))
            {
                globalCommands.Add(applicationHelpHeader);
                globalCommands.Add(string.Empty);
            }
            globalCommands.Add(GlobalOptionsHelp_Header);

            // This callback uses _writer without a null check, so "-v" or "--verbose" may be
            // parsed only while RunApplication has the writer set.
            globalCommands.Add("v|verbose", GlobalOptionsHelp_VerboseDescription, (v) => _writer.EnabledOutputModes = CommandLineWriter.OutputModes.Verbose);
            return globalCommands;
        }

        /// <summary>
        /// Each exported tool is wrapped in a LazyCommand. Help listings use only the export
        /// metadata, and a tool instance is created only when its command is invoked. The empty
        /// strings add blank lines around the command list.
        /// </summary>
        private static void AddExportedCommandsToCommandCollection(ICompositionHost host, CommandCollection commandCollection)
        {
            commandCollection.Add(string.Empty);
            commandCollection.Add(Help_AvailableCommandsHeader);

            foreach (var commandLineTool in host.GetExports<CommandLineTool, ICommandLineToolMetadata>())
            {
                var lazyCommandLineTool = new LazyCommand(commandLineTool, host);
                commandCollection.Add(lazyCommandLineTool);
            }

            commandCollection.Add(commandCollection);
            commandCollection.Add(string.Empty);
        }

        #endregion Global Commands

        #region Writing command line output

        /// <summary>
        /// Writes a message out to the output console stream
        /// </summary>
        /// <param name="message"></param>
        public static void WriteLine(string message)
        {
            // Does nothing when no run is active, because _writer is null outside RunApplication.
            _writer?.WriteLine(message);
        }

        /// <summary>
        /// Writes a message out to the output console stream if verbose output is enabled
        /// </summary>
        /// <param name="message"></param>
        public static void WriteLineVerbose(string message)
        {
            _writer?.WriteLineVerbose(message);
        }

        /// <summary>
        /// Writes a message out to the error console stream
        /// </summary>
        /// <param name="message"></param>
        public static void WriteError(string message)
        {
            _writer?.WriteError(message);
        }

        /// <summary>
        /// Writes a message out to the error console stream if verbose output is enabled
        /// </summary>
        /// <param name="message"></param>
        public static void WriteErrorVerbose(string message)
        {
            _writer?.WriteErrorVerbose(message);
        }

        #endregion
    }
}
