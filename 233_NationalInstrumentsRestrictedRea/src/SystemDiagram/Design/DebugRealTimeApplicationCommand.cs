/*
 * Provides a single shared command that debugs real-time applications chosen in the system
 * diagram. The command is hidden when the base class hides it or when the selected targets are not
 * unique. It can run only when every selected system-model envoy has an operation service that
 * reports it can debug.
 */
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Core;
using NationalInstruments.Builders.SystemDiagram.Design;
using NationalInstruments.RealTime.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RealTime.SystemDiagram.Design
{
    /// <summary>
    /// Command used to debug a real-time application.
    /// </summary>
    internal sealed class DebugRealTimeApplicationCommand : DebugApplicationProcessCommand
    {
        /// <summary>
        /// The private constructor makes this field the only instance.
        /// </summary>
        public static readonly DebugRealTimeApplicationCommand DebugCommand = new DebugRealTimeApplicationCommand();

        private DebugRealTimeApplicationCommand() : base("NI.AppBuilder:RealTime:Debug")
        {
        }

        protected override bool ShouldHideCommandForSelection(IEnumerable<IViewModel> selection, DocumentEditSite site)
        {
            if (base.ShouldHideCommandForSelection(selection, site))
            {
                return true;
            }

            // This is tested only after the base check passes, so either condition is enough to
            // hide the command.
            return !RealTimeCommands.AreSelectedTargetsUnique(selection);
        }

        /// <summary>
        /// A missing service counts as false through ?? false. An empty envoy sequence makes All
        /// return true.
        /// </summary>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // We can debug if all selected envoys are able to debug.
            return selection.GetSystemModelContentEnvoys().All(envoy => ComponentOperationCommandService.GetService(envoy)?.CanDebug(site) ?? false);
        }
    }
}
