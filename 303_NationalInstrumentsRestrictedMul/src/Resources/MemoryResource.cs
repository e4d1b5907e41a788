using NationalInstruments.Core;
using System.ComponentModel.Composition;
using System.Resources;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory.Resources
{
   /// <summary>
   /// Tags that export the assembly meta data.
   /// </summary>
   [Export(typeof(IAssemblyResources))]
   [ExportMetadata("AssemblyName", "NationalInstruments.LabVIEW.DspDiagram.Nodes.Memory")] // Name of the assembly
   [ExportMetadata("ProvidedResourcesPrefix", "")]
   public class MemoryResource : IAssemblyResources
   {
      /// <summary>
      /// Uses the same base name as LocalizedStrings, so exported lookups read the same compiled
      /// strings. It is created once and shared by every MemoryResource instance.
      /// </summary>
      private static readonly ResourceManager _contextHelpResourceManager = new ResourceManager(
            "NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory.Resources.LocalizedStrings",
            typeof(MemoryResource).Assembly);

      /// <summary>
      /// The resource manager of the assembly.
      /// </summary>
      /// <returns></returns>
      public ResourceManager GetResources()
      {
         return _contextHelpResourceManager;
      }
   }
}
