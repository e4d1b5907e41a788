/*
 * Defines the single Real-Time run command. It is hidden when the base command hides it or when
 * the selected targets are not unique. It is enabled only when every selected system model content
 * envoy has a component operation service that reports it can run at the current edit site.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Builders.SystemDiagram.Design;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.RealTime.SystemDiagram.Design
{
    /// <summary>
    /// Runs a Real-Time application.
    /// </summary>
    public sealed class RunRealTimeComponentCommand : RunApplicationProcessCommand
    {
        /// <summary>
        /// The run command singleton.
        /// </summary>
        public static readonly RunRealTimeComponentCommand RunCommand =
            new RunRealTimeComponentCommand();

        /// <summary>
        /// The private constructor leaves the static field as the only instance.
        /// </summary>
        private RunRealTimeComponentCommand() : base("NI.AppBuilder:RealTime:Run")
        { }

        /// <inheritdoc />
        protected override bool ShouldHideCommandForSelection(IEnumerable<IViewModel> selection, DocumentEditSite site)
        {
            // The base class check comes first, so any selection it hides stays hidden whatever
            // the target check would say.
            if (base.ShouldHideCommandForSelection(selection, site))
            {
                return true;
            }

            // A selection whose targets are not unique hides the command instead of only disabling
            // it.
            return !RealTimeCommands.AreSelectedTargetsUnique(selection);
        }

        /// <inheritdoc />
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection,
                                        ICompositionHost host, DocumentEditSite site)
        {
            // A missing service counts as false; an empty selection returns true because All is
            // vacuously satisfied.
            return selection.GetSystemModelContentEnvoys().All(envoy =>
                    ComponentOperationCommandService.GetService(envoy)?.CanRun(site) ?? false);
        }
    }
}
