using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Implements IProcessFactoryFilter that only allows the adoption of nodes whose hardware detection policy is Manual.
    /// </summary>
    internal class SystemManagementProcessFactoryFilter : IProcessFactoryFilter
    {
        /// <summary>
        /// Check whether the specified child catalog item should not be adopted.
        /// Adopt the child only if its HardwareDetection field is Manual.
        /// Children with Automatic or Unspecified hardware detection policies are not adopted.
        /// </summary>
        /// <param name="parentProcess">The parent process.</param>
        /// <param name="childCatalogItemName">The catalog type of the child.</param>
        /// <param name="childMetadata">The metadata of the child.</param>
        /// <returns>true if the child should not be created. false if CatalogManager can create this type of process.</returns>
        public bool ShouldNotAdopt(IProcess parentProcess, XName childCatalogItemName, CatalogMetadata childMetadata)
        {
            // A child with no declared policy counts as Automatic, so only an explicit Manual
            // setting lets it be adopted.
            return DiscoveryUtilities.GetHardwareDetectionOrDefault(parentProcess.Curator.Catalog, childCatalogItemName, HardwareDetection.Automatic) != HardwareDetection.Manual;
        }
    }
}
