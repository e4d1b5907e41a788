/*
 * Registers the VISA store item comparer as a service for two kinds, so store items for these
 * kinds are ordered by it.
 */
using System.Collections.Generic;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Visa.SystemDesign.SystemModel
{
    /// <summary>
    /// Registers services associated with non-VXI resources.
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [ProcessServiceBuilder(VisaSystemModelNamespaceSchema.ParsableNamespaceName)]
    internal class VisaSystemModelServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Builds the service.
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The comparer puts items whose Name contains "IVI" after those that do not and treats
            // all other pairs as equal.
            var sortingService = VisaStoreItemOrdering.Comparer;
            helper.RegisterService<IComparer<StoreItemInfo>, VisaDeviceKind>(sortingService);
            // VisaPcieResourceKind derives from DesktopModuleKind, not VisaDeviceKind, so it is
            // registered separately.
            helper.RegisterService<IComparer<StoreItemInfo>, VisaPcieResourceKind>(sortingService);
        }
    }
}
