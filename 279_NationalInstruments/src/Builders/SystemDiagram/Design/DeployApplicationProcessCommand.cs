using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Builders.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Builders.SystemDiagram.Design
{
    /// <summary>
    /// Process command for deploying system commands
    /// </summary>
    /// <remarks>
    /// Unstable: this class can change between major versions of the product. The only
    /// compatibility guarantees relate to plugin assembly compatibility. The product
    /// does not guarantee compatibility of plugin components (XControls, Commands, etc.).
    /// </remarks>
    public class DeployApplicationProcessCommand : ComponentProcessCommand
    {
        /// <summary>
        /// Constructor for deploy commands
        /// </summary>
        /// <param name="uniqueId">command unique id</param>
        protected DeployApplicationProcessCommand(string uniqueId)
            : base(uniqueId)
        {
            LabelTitle = LocalizedStrings.Commands_Deploy;
            // Reading BuildCommand forces it to be created first: 0.1 + 0.01 = 0.11, placing
            // Deploy just after Build.
            Weight = BuildComponentProcessCommand.BuildCommand.Weight + .01;
        }

        /// <summary>
        /// Command to deploy the selected components
        /// </summary>
        public static readonly DeployApplicationProcessCommand DeployCommand = new DeployApplicationProcessCommand(LocalizationHelpers.NotLocalized("NI.AppBuilder:DeployApplicationProcessCommand"));

        /// <inheritdoc />
        protected override bool ShouldHideCommandForSelection(IEnumerable<IViewModel> selection, DocumentEditSite site)
        {
            return selection.ShouldHideCommand(envoy =>
            {
                // No operation service means deploy support is unknown, so the command is hidden.
                var action = ComponentOperationCommandService.GetService(envoy)?.ShouldHideDeploy(site);
                return action ?? true;
            });
        }

        /// <inheritdoc />
        protected override void DoExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The command returns at once; deployment continues in the background.
            DoExecuteAsync(parameter, selection, host, site).IgnoreAwait();
        }
        
        private async System.Threading.Tasks.Task DoExecuteAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Materialized so the selection is enumerated and resolved once, before the first
            // await, rather than lazily between deployments.
            var envoys = selection.GetSystemModelContentEnvoys().ToList();
            foreach (var envoy in envoys)
            {
                // Deployments run one after another, unlike Build and Run, which start all at
                // once. If one throws, the remaining components are not deployed, and none can be
                // cancelled.
                await ComponentOperationCommandService.GetService(envoy).DeployComponentAsync(site, CompileCancellationToken.NonCancellableToken);
            }
        }
    }
}
