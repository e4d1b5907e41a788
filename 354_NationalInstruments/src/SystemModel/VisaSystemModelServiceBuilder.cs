/*
 * Registers one shared StoreItemInfo comparer as a process service for two VISA kinds, so both
 * rank store items by whether their names contain "IVI".
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.Visa.SystemDesigner.SystemModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Registers services for VISA entities.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(VisaSystemModelNamespaceSchema.ParseableNamespaceName)]
    internal class VisaSystemModelServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Registers a process service for the specified entity.
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The comparer returns xRank - yRank, so a name containing "IVI" compares greater:
            // "IVI x" against "y" gives 1 - 0 = 1, and two IVI names give 0.
            var comparer = VisaStoreItemOrdering.Comparer;
            helper.RegisterService<IComparer<StoreItemInfo>, VisaDeviceKind>(comparer);
            // VisaPcieResourceKind derives from DesktopModuleKind rather than VisaDeviceKind and
            // is registered separately.
            helper.RegisterService<IComparer<StoreItemInfo>, VisaPcieResourceKind>(comparer);
        }
    }
}
