/*
 * Stops the process factory from adopting a child catalog item unless that item's hardware
 * detection is Manual. The detection is read from the parent process's catalog, with Automatic as
 * the default.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
   internal class LiveSystemProcessFactoryFilter : IProcessFactoryFilter
   {
      public bool ShouldNotAdopt(IProcess parentProcess, XName childCatalogItemName, CatalogMetadata childMetadata)
      {
         return DiscoveryUtilities.GetHardwareDetectionOrDefault(parentProcess.Curator.Catalog, childCatalogItemName, HardwareDetection.Automatic)
                != HardwareDetection.Manual;
      }
   }
}
