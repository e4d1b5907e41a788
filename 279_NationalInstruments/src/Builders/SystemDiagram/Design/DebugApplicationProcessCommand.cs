using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Builders.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Builders.SystemDiagram.Design
{
    /// <summary>
    /// Process command for debug system commands
    /// </summary>
    /// <remarks>
    /// Unstable: this class can change between major versions of the product. The only
    /// compatibility guarantees relate to plugin assembly compatibility. The product
    /// does not guarantee compatibility of plugin components (XControls, Commands, etc.).
    /// </remarks>
    public class DebugApplicationProcessCommand : ComponentProcessCommand
    {
        /// <summary>
        /// Constructor for debug commands
        /// </summary>
        /// <param name="uniqueId">command unique id</param>
        protected DebugApplicationProcessCommand(string uniqueId)
            : base(uniqueId)
        {
            LabelTitle = LocalizedStrings.Commands_Debug;
            // Reading RunCommand forces the Run, Deploy and Build static commands to be created
            // first. The result is 0.12 + 0.01 = 0.13, so Debug sorts after Run. A reference back
            // to DebugCommand from that chain would find it still null.
            Weight = RunApplicationProcessCommand.RunCommand.Weight + .01;
            // Overrides the base default (disabled while several items are selected).
            MultipleSelectionBehavior = MultipleSelectionSupport.Enabled;
        }

        /// <summary>
        /// Command to start debugging a component
        /// </summary>
        public static readonly DebugApplicationProcessCommand DebugCommand = new DebugApplicationProcessCommand(LocalizationHelpers.NotLocalized("NI.AppBuilder:DebugApplicationProcessCommand"));

        /// <inheritdoc />
        protected override bool ShouldHideCommandForSelection(IEnumerable<IViewModel> selection, DocumentEditSite site)
        {
            return selection.ShouldHideCommand(envoy =>
            {
                // No operation service means debug support is unknown, so the command is hidden.
                var action = ComponentOperationCommandService.GetService(envoy)?.ShouldHideDebug(site);
                return action ?? true;
            });
        }

        /// <inheritdoc />
        protected override void DoExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first envoy is debugged and any others are ignored. The call is not
            // awaited.
            ComponentOperationCommandService.GetService(selection.GetSystemModelContentEnvoys().First()).DebugApplicationAsync(site).IgnoreAwait();
        }
    }
}
