/*
 * Builds the post-install step that runs the hardware configuration tool from the distribution
 * items directory. The step's argument string combines a reboot-pending token, one flag per import
 * behavior option, and the quoted package-relative path of the configuration file. The flags are
 * appended in a fixed order, separated by single spaces, and each chooses between two literal
 * words. For example, ClearAllConfiguration true, AllowUserInteraction false and CloseOnSuccess
 * true give -reboot=%rebootpending% -mode replace -interaction none -exit success -report auto
 * "<path>". The action runs after install, waits for the tool and does not ignore its errors.
 */
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using System.Globalization;
using System.Text;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal class HardwareDistributionPostInstallActionFactory
    {
        /// <summary>
        /// This path is relative to the distribution items directory named by RootLocation.
        /// </summary>
        public const string PostInstallConfigurationToolRelativePath = @"Portable Configuration\nihwcfgTaskCreate.exe";

        public const string ClearAllConfigurationArgumentFormat = "-mode {0}";
        public const string ClearAllConfigurationTrueString = "replace";
        public const string ClearAllConfigurationFalseString = "merge";

        public const string AllowUserInteractionArgumentFormat = "-interaction {0}";
        public const string AllowUserInteractionTrueString = "always";
        public const string AllowUserInteractionFalseString = "none";

        public const string CloseOnSuccessArgumentFormat = "-exit {0}";
        public const string CloseOnSuccessTrueString = "success";
        public const string CloseOnSuccessFalseString = "none";

        public const string ReportArgumentFormat = "-report {0}";
        public const string ReportTrueString = "auto";
        public const string ReportFalseString = "none";

        /// <summary>
        /// The %rebootpending% token is passed verbatim; nothing in this class expands it.
        /// </summary>
        public const string RebootPendingArgument = "-reboot=%rebootpending%";

        public VelleviaCustomExecuteAction CreateVelleviaPostInstallAction(
            VelleviaPackageInstructions instructions,
            HardwareDistributionImportBehavior behavior,
            string configurationFilePath)
        {
            // Running after install and waiting for completion means the install finishes only
            // once the tool has applied the configuration.
            return new VelleviaCustomExecuteAction()
                    {
                        RootLocation = VelleviaRootLocation.DistributionItemsDirectory,
                        ExecutablePath = PostInstallConfigurationToolRelativePath,
                        Arguments = BuildVelleviaArgumentString(instructions, behavior, configurationFilePath),
                        Step = VelleviaCustomExecuteStep.Install,
                        Schedule = VelleviaCustomExecuteSchedule.Post,
                        WaitForCompletion = true,
                        IgnoreErrors = false,
                        HideConsoleWindow = true
                    };            
        }

        /// <summary>
        /// The file path is wrapped in double quotes so a path with spaces stays a single argument.
        /// </summary>
        private string BuildVelleviaArgumentString(VelleviaPackageInstructions instructions, HardwareDistributionImportBehavior behavior, string outputFilePath)
        {
            var sb = new StringBuilder();
            sb.Append(RebootPendingArgument);
            sb.Append(' ');
            sb.Append(FormatBooleanArgument(behavior.ClearAllConfiguration, ClearAllConfigurationArgumentFormat, ClearAllConfigurationTrueString, ClearAllConfigurationFalseString));
            sb.Append(' ');
            sb.Append(FormatBooleanArgument(behavior.AllowUserInteraction, AllowUserInteractionArgumentFormat, AllowUserInteractionTrueString, AllowUserInteractionFalseString));
            sb.Append(' ');
            sb.Append(FormatBooleanArgument(behavior.CloseOnSuccess, CloseOnSuccessArgumentFormat, CloseOnSuccessTrueString, CloseOnSuccessFalseString));
            sb.Append(' ');
            sb.Append(FormatBooleanArgument(behavior.CloseOnSuccess, ReportArgumentFormat, ReportTrueString, ReportFalseString));
            sb.Append(" \"");
            sb.Append(BuildVelleviaRelativePackageContentPath(instructions, outputFilePath));
            sb.Append('"');
            return sb.ToString();
        }

        private static string FormatBooleanArgument(bool value, string format, string trueString, string falseString)
        {
            var valueString = value ? trueString : falseString;
            // Invariant culture keeps the argument text the same on every machine locale.
            return string.Format(CultureInfo.InvariantCulture, format, valueString);
        }

        private string BuildVelleviaRelativePackageContentPath(VelleviaPackageInstructions instructions, string outputFilePath)
        {
            string packageId;
            string packageRelativePath;
            // Splits the payload path into the package id and the path inside that package, which
            // is what BuildRelativeArgumentPath combines into the tool argument.
            instructions.SplitPayloadPath(outputFilePath, out packageId, out packageRelativePath);
            return VelleviaCustomExecuteAction.BuildRelativeArgumentPath(packageId, packageRelativePath);
        }
    }
}
