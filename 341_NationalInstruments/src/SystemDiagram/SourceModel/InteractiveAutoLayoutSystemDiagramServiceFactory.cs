/*
 * Exports an envoy service factory, bound immediately to the two listed definition types, whose
 * service keeps the base interactive auto-layout options but turns node alignment off.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(InteractiveAutoLayoutSystemDiagramServiceFactory.InteractiveAutoLayoutSystemDiagramService))]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [BindsToModelDefinitionType("SystemManagementDefinition")]
    [ImmediateBind]
    internal sealed class InteractiveAutoLayoutSystemDiagramServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new InteractiveAutoLayoutSystemDiagramService();
        }

        private sealed class InteractiveAutoLayoutSystemDiagramService : InteractiveAutoLayoutEnvoyService
        {
            /// <summary>
            /// Returns the auto layout options to try when auto laying out.
            /// </summary>
            protected override InteractiveAutoLayoutOptions GetAutoLayoutOptions(ITransactionInfo transactionInfo)
            {
                var options = base.GetAutoLayoutOptions(transactionInfo);
                // Only alignment changes; every other option comes from the base implementation
                // for the same transaction.
                options.ShouldAlignNodes = false;
                return options;
            }
        }
    }
}
