/*
 * Defines two shared instances of a command that starts debugging an application, one for the
 * toolbar drop-down and one for the right rail. Each instance passes the CanDebug and StartDebug
 * delegates to the base command. CanDebug gates the command through the command service found from
 * the parameter, and StartDebug launches debugging without waiting for it.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// This command starts debugging the application
    /// </summary>
    public class DebugApplicationCommand : BaseComponentCommand
    {
        /// <summary>
        /// Command description for drop down
        /// </summary>
        public static readonly DebugApplicationCommand ForToolBarDropDownChoice = new DebugApplicationCommand(ComponentCommandUsage.ToolBarDropDownChoice);

        /// <summary>
        /// Command description for running by clicking on the button
        /// </summary>
        public static readonly DebugApplicationCommand ForRightRailDefaultGroup = new DebugApplicationCommand(ComponentCommandUsage.RightRailDefaultGroup);

        private DebugApplicationCommand(ComponentCommandUsage usage) : 
            base(StartDebug, CanDebug)
        {
            // The usage is part of the id, so the two instances get different ids.
            UniqueId = "NI.AppBuilder:" + usage + "DebugCommand";
            LabelTitle = LocalizedStrings.Commands_Debug;
            Weight = RunApplicationCommand.ForToolBarDropDownChoice.Weight + 0.01; // Slightly after "Run" drop down description.
        }

        private static bool CanDebug(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite? site)
        {
            // Returns false when the site, the parameter or its Parameter is null, or when no
            // command service is found.
            return site != null && parameter?.Parameter != null && (GetCommandService(parameter)?.CanDebug(site) ?? false);
        }

        private static void StartDebug(ICommandParameter parameter, ICompositionHost host, DocumentEditSite? site)
        {

            Verifier.VerifyArgumentIsNotNull(parameter, nameof(parameter));
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            Verifier.VerifyArgumentIsNotNull(site, nameof(site));
            // The asynchronous debug call is not awaited, so the command returns before debugging
            // has finished starting.
            AsyncHelpers.IgnoreAwait(GetCommandService(parameter).DebugApplicationAsync(site));
        }
    }
}
