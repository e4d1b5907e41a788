using NationalInstruments.Composition;
using System.Diagnostics;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using System.Windows;

namespace NationalInstruments.SystemDiagram.Design
{
    internal abstract class ResetConfigurationLauncherBase : UtilityLauncher
    {
        /// <summary>
        /// Passed to the reset utility; the user is asked to confirm in this application before it
        /// starts.
        /// </summary>
        protected const string ResetConfigurationArguments = "--no-prompt --delay";

        protected ResetConfigurationLauncherBase(UtilityLauncherParameters parameters) : base(parameters)
        {
        }

        /// <summary>
        /// The application exits only when start info exists, the user confirmed, and the process
        /// actually started. This method always returns null, so callers never get the started
        /// process.
        /// </summary>
        protected override Process StartProcess(ICompositionHost host, ProcessStartInfo startInfo)
        {
            if (startInfo is not null
                && ConfirmResetOperation(host)
                && base.StartProcess(host, startInfo) is not null)
            {
                // The application closes right after the reset utility starts, which leaves the
                // utility free to reset the configuration.
                ShellApplication.Current.ExitApplication(canceled: false);
            }

            return default;
        }

        private bool ConfirmResetOperation(ICompositionHost host)
        {
            var editSite = DocumentEditSite.GuessEditSite(host);
            var dialog = new ResetConfigurationDialog(new ResetConfigurationViewModel());
            dialog.ShowModal((DependencyObject?)editSite.RootVisual);
            // The dialog result decides whether the reset goes ahead.
            return dialog.DialogResult;
        }
    }

    /// <summary>
    /// Utilities to assist in the creation of a hardware reset configuration launchers.
    /// </summary>
    public static class ResetConfigurationLauncherUtilities
    {
        /// <summary>
        /// Create an instance of a <see cref="UtilityLauncher"/> appropriate for the current operating system.
        /// </summary>
        public static UtilityLauncher ForCurrentPlatform()
        {
            // Linux gets its own launcher, and every other OS type falls back to the Windows
            // launcher.
            if (OSInformation.OSType == OSType.Linux)
            {
                return new LinuxResetConfigurationLauncher();
            }
            else
            {
                return new WindowsResetConfigurationLauncher();
            }
        }
    }

    /// <summary>
    /// Represents a view model for a reset operation.
    /// </summary>
    public class ResetConfigurationViewModel
    {
        internal const string LearnMoreUrl = "https://docs.example/docs/bundle/hardwareconfigurationutility/page/reset-cfg.html";

        /// <summary>
        /// A single static command is shared by all view model instances.
        /// </summary>
        private static readonly ICommandEx? _learnMore = new ShellRelayCommand(ExecuteLearnMoreHelp)
        {
            LabelTitle = "Learn More",
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(ResetConfigurationViewModel), nameof(LearnMore))
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetConfigurationViewModel"/> class.
        /// </summary>
        public ResetConfigurationViewModel()
        {
            LearnMore = _learnMore;
        }

        /// <summary>
        /// Gets the command to launch the Learn More Help link.
        /// </summary>
        public ICommandEx? LearnMore { get; }

        private static void ExecuteLearnMoreHelp(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            NationalInstruments.ContextualHelp.HelpCommonHelpers.LaunchHelpLink(host, LearnMoreUrl);
        }
    }
}
