using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// A command that Debugs an Application from an Application Distribution Document.
    /// </summary>
    public class DebugApplicationCommand : BaseComponentCommand
    {
        /// <summary>
        /// The command instance that should be used in the toolbar drop-down.
        /// </summary>
        public static readonly DebugApplicationCommand ForToolBarDropDownChoice =
            new DebugApplicationCommand(ComponentCommandUsage.ToolBarDropDownChoice);

        /// <summary>
        /// The command instance that should be used in the right rail.
        /// </summary>
        public static readonly DebugApplicationCommand ForRightRailDefaultGroup =
            new DebugApplicationCommand(ComponentCommandUsage.RightRailDefaultGroup);

        /// <summary>
        /// The two instances differ only in usage, which goes into the UniqueId. For example,
        /// ToolBarDropDownChoice gives "NI.AppBuilder:ToolBarDropDownChoiceDebugCommand".
        /// </summary>
        private DebugApplicationCommand(ComponentCommandUsage usage)
            : base(StartDebug, CanDebug)
        {
            UniqueId = "NI.AppBuilder:" + usage + "DebugCommand";
            LabelTitle = LocalizedStrings.Commands_Debug;
            // Run's weight plus 0.01, so Debug is ordered directly after Run.
            Weight = RunApplicationCommand.ForToolBarDropDownChoice.Weight + 0.01;
        }

        private static bool CanDebug(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // RightRail commands technically receive a null site, they should use the CreateCommand overload that supplies one directly
            if (site == null || parameter == null || parameter.Parameter == null)
            {
                return false;
            }

            // With no command service, or a service that refuses, the command is disabled.
            return GetCommandService(parameter)?.CanDebug(site) ?? false;
        }

        private static void StartDebug(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            Verifier.VerifyArgumentIsNotNull(parameter, nameof(parameter));
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            Verifier.VerifyArgumentIsNotNull(site, nameof(site));
            // Fire-and-forget, so debugging continues after the command returns.
            GetCommandService(parameter).DebugApplicationAsync(site).IgnoreAwait(nameof(StartDebug));
        }
    }
}
