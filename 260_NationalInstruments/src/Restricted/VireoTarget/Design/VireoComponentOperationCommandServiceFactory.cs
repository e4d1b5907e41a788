using System.Linq;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.Shell;
using NationalInstruments.Compiler;
using NationalInstruments.VireoTarget.Runtime;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.VireoTarget.Design
{
    /// <summary>
    /// Factory class to contribute site services that handle Run and Debug.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ComponentOperationCommandService))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    [BindsIfOwningTargetHasKeyword("VIAEnvironment", "")]
    internal sealed class VireoComponentOperationCommandServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService() => new VireoComponentOperationCommandService();

        /// <summary>
        /// Run All methods to execute. Intenal class for <see cref="VireoComponentOperationCommandServiceFactory"/>.
        /// </summary>
        private class VireoComponentOperationCommandService : ComponentOperationCommandService
        {
            /// <inheritdoc />
            public override bool CanDebug(DocumentEditSite site)
            {
                // Debugging is always refused for this target, so only Run is available.
                return false;
            }

            /// <inheritdoc />
            /// <remarks> Needs to implement the abstract RunApplicaitonCoreAsync</remarks>
            protected override async Task RunApplicationCoreAsync(DocumentEditSite site, CompileCancellationToken token)
            {
                // First() throws if none of the envoy's execution services is a
                // WebApplicationExecutionService; running needs that one.
                var vireoTarget = AssociatedEnvoy.QueryService<IApplicationExecutionService>()
                    .OfType<WebApplicationExecutionService>()
                    .First();

                var envoy = site.ActiveDocument.Envoy;
                // Only a document whose model definition is overridden to the HTML VI type runs on
                // its own. Every other document starts the whole application.
                if (envoy.OverridingModelDefinitionType == (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument")
                {
                    // The absolute qualified name picks the single top-level page to build and
                    // run.
                    var qn = envoy.MakeAbsoluteQualifiedName();
                    // If we're running an HTML VI we want to only build the HTML VI.
                    await vireoTarget.BeginRunSingleTopLevelAsync(qn);
                }
                else
                {
                    // This starts the whole web application rather than a single page.
                    await vireoTarget.BeginRunAsync();
                }
            }
        }
    }
}
