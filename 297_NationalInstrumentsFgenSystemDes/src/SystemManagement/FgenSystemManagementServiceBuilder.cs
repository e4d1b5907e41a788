using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using System.ComponentModel.Composition;
using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;

namespace NationalInstruments.Fgen.SystemDesign.SystemManagement
{
    /// <summary>
    /// Builder to register SystemApiResourceChangeServices for FGen Hardware models.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(FgenSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName)]
    public class FgenSystemManagementServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // One service instance is registered for both the PXI and the desktop kind, so any
            // state it holds is shared between them.
            var sharedDriverSpecificResourceService = new SharedDriverSpecificSystemApiResourceChangeService();

            // register the shared driver service for Fgen PXI module
            helper.RegisterSystemApiResourceChangeService<FgenPxiModuleKind>(sharedDriverSpecificResourceService);

            // register the shared driver service for FGen Desktop module
            helper.RegisterSystemApiResourceChangeService<FgenDesktopModuleKind>(sharedDriverSpecificResourceService);
        }
    }
}
