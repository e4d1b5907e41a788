using System.Globalization;
using System.Text;
using NationalInstruments.ComponentEditor.PackageBuilder;

namespace NationalInstruments.SystemManagement
{
    internal class HardwareDistributionPostInstallActionFactory
    {
        public const string PostInstallConfigurationToolRelativePath = @"Portable Configuration\nihwcfgTaskCreate.exe";
        public const string ClearAllConfigurationArgumentFormat = @"-mode {0}";
        public const string ClearAllConfigurationTrueString = @"replace";
        public const string ClearAllConfigurationFalseString = @"merge";
        public const string AllowUserInteractionArgumentFormat = @"-interaction {0}";
        public const string AllowUserInteractionTrueString = @"always";
        public const string AllowUserInteractionFalseString = @"none";
        public const string CloseOnSuccessArgumentFormat = @"-exit {0}";
        public const string CloseOnSuccessTrueString = @"success";
        public const string CloseOnSuccessFalseString = @"none";
        public const string ReportArgumentFormat = @"-report {0}";
        public const string ReportTrueString = @"auto";
        public const string ReportFalseString = @"none";
        /// <summary>
        /// %rebootpending% is left for the package installer to expand when the command runs.
        /// </summary>
        public const string RebootPendingArgument = @"-reboot=%rebootpending%";

        public VelleviaCustomExecuteAction CreateVelleviaPostInstallAction(
            VelleviaPackageInstructions instructions,
            HardwareDistributionImportBehavior behavior,
            string configurationFilePath)
        {
            // Runs from the install destination after installation. It blocks the install and
            // fails it if the tool reports an error.
            return new VelleviaCustomExecuteAction()
            {
                // Post-install
                RootLocation = VelleviaRootLocation.Destination,

                ExecutablePath = PostInstallConfigurationToolRelativePath,
                Arguments = BuildVelleviaArgumentString(instructions, behavior, configurationFilePath),

                // Have to wait for VELLEVIA infrastructure to launch this command.
                // Even if VELLEVIA doesn't wait for the config tool to finish or you run it deffered
                // the deployment still fails, presumably because the deplotment does cleanup
                // steps once post-install actions get launched.
                Step = VelleviaCustomExecuteStep.Install,
                Schedule = VelleviaCustomExecuteSchedule.AfterInstall,
                WaitForCompletion = true,
                IgnoreErrors = false,
                HideConsoleWindow = true
            };
        }

        /// <summary>
        /// Has to follow all of the naming conventions, constants, and structure described in the tool's
        /// configuration file's schema:
        /// C:\Windows\SysWOW64\{Portable}Configuration\nihwcfgtask.schema.ini
        /// </summary>
        private string BuildVelleviaArgumentString(
            VelleviaPackageInstructions instructions,
            HardwareDistributionImportBehavior behavior,
            string outputFilePath)
        {
            // Example output: -reboot=%rebootpending% -mode merge -interaction none -exit success
            // -report auto "<path>".
            StringBuilder output = new StringBuilder();

            output.Append(RebootPendingArgument);
            output.Append(' ');

            output.Append(FormatBooleanArgument(
                behavior.ClearAllConfiguration, 
                ClearAllConfigurationArgumentFormat, 
                ClearAllConfigurationTrueString, 
                ClearAllConfigurationFalseString));
            output.Append(' ');

            output.Append(FormatBooleanArgument(
                behavior.AllowUserInteraction, 
                AllowUserInteractionArgumentFormat,
                AllowUserInteractionTrueString, 
                AllowUserInteractionFalseString));
            output.Append(' ');

            output.Append(FormatBooleanArgument(
                behavior.CloseOnSuccess,
                CloseOnSuccessArgumentFormat,
                CloseOnSuccessTrueString,
                CloseOnSuccessFalseString));
            output.Append(' ');

            // The report flag follows CloseOnSuccess, so "-exit success" always comes paired with
            // "-report auto", and "-exit none" with "-report none".
            output.Append(FormatBooleanArgument(
                behavior.CloseOnSuccess,
                ReportArgumentFormat,
                ReportTrueString,
                ReportFalseString));

            // The configuration file path is last because it has to be a non-optional argument and the
            // post image tool assumes all non-option arguments make up the configuration file path
            output.Append(" \"");
            output.Append(BuildVelleviaRelativePackageContentPath(instructions, outputFilePath));
            output.Append('\"');

            return output.ToString();
        }

        private static string FormatBooleanArgument(bool value, string format, string trueString, string falseString)
        {
            string valueString = value ? trueString : falseString;
            // The invariant culture keeps the arguments identical whatever the build machine's
            // locale.
            return string.Format(CultureInfo.InvariantCulture, format, valueString);
        }

        /// <summary>
        /// This config package will be the can be found at the root of the package we are adding it to
        /// aka everything in the config package will be represented as <![CDATA[..\X]]>.
        /// </summary>
        private string BuildVelleviaRelativePackageContentPath(VelleviaPackageInstructions instructions, string outputFilePath)
        {
            string configurationPackagePath, configurationFileExecutable;
            // Splits the payload path into the package part and the file part. These are then
            // joined as a path relative to the package root.
            instructions.SplitPayloadPath(outputFilePath, out configurationPackagePath, out configurationFileExecutable);
            return VelleviaCustomExecuteAction.BuildRelativeArgumentPath(configurationPackagePath, configurationFileExecutable);
        }
    }
}
