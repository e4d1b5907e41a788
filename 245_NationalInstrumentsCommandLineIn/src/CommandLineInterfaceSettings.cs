using NationalInstruments;
using NationalInstruments.Shell;
using System.Collections.Generic;

namespace NationalInstruments.CommandLineInterface
{
    /// <summary>
    /// Class that encapsules the settings necessary to launch a Command Line Interface with some custom roots, such as altering the short description,
    /// altering the default directory to check for a set of reference exe files, or providing a specialized startup item.
    /// </summary>
    public class CommandLineInterfaceSettings
    {
        /// <summary>
        /// Constructor for creating a setting object with a specialized start command, start-up arguments, and extension assembly list
        /// </summary>
        public CommandLineInterfaceSettings(IList<string> commandLineArguments, StartupInfo startupInfo)
        {
            // CommandLineArguments must not be null. StartupInfo may be null, but
            // RunApplication(settings) calls StartupInfo.CreateFeatureSet, so settings passed
            // there need one.
            Verifier.VerifyArgumentIsNotNull(commandLineArguments, nameof(commandLineArguments));

            CommandLineArguments = commandLineArguments;
            StartupInfo = startupInfo;
        }

        internal CommandLineInterfaceSettings(IList<string> commandLineArguments)
        : this(commandLineArguments, null)
        {
        }

        /// <summary>
        /// CommandLine arguments that need to be passed to the host application
        /// </summary>
        public IList<string> CommandLineArguments { get; }

        /// <summary>
        /// Application startup information (including current feature set setup)
        /// </summary>
        public StartupInfo StartupInfo { get; }

        /// <summary>
        /// Overrides the default help header text
        /// </summary>
        public string ApplicationHelpHeader { get; set; }

        /// <summary>
        /// When set, the run stops with its ErrorString unless another exe in the application's
        /// base directory matches the pattern. Null skips the check.
        /// </summary>
        public CommandLineInterfaceExeInDirectoryCheckSettings ExeInDirectoryCheckSettings { get; set; }
    }
}
