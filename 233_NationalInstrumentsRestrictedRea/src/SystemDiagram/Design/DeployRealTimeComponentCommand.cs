/*
 * Defines the single Real-Time deploy command and decides whether it may run. For each system
 * model content envoy in the selection, it asks that envoy's component operation service whether
 * deployment is possible at the current edit site.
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
    /// Deploys a Real-Time component to an endpoint.
    /// </summary>
    public sealed class DeployRealTimeComponentCommand : DeployApplicationProcessCommand
    {
        /// <summary>
        /// The deploy command singleton.
        /// </summary>
        public static readonly DeployRealTimeComponentCommand DeployCommand =
            new DeployRealTimeComponentCommand();

        /// <summary>
        /// The private constructor lets only the static instance above exist; the string is handed
        /// to the base command.
        /// </summary>
        private DeployRealTimeComponentCommand() : base("NI.AppBuilder:RealTime:Deploy")
        { }

        /// <inheritdoc />
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection,
                                        ICompositionHost host, DocumentEditSite site)
        {
            // An envoy with no component operation service counts as not deployable, so one such
            // envoy disables the command; an empty selection yields true because All is vacuously
            // satisfied.
            return selection.GetSystemModelContentEnvoys().All(envoy =>
                    ComponentOperationCommandService.GetService(envoy)?.CanDeploy(site) ?? false);
        }
    }
}
