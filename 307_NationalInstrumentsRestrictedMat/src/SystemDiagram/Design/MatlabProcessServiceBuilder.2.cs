/*
 * Registers a palette content service for the MATLAB system model kind. The service supplies one
 * MATLAB palette category when the Diagram palette is requested. Build is the entry point. The
 * nested service derives from an aggregating base and returns its elements already wrapped in a
 * completed task.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Matlab.SystemDiagram.Design
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Matlab/SystemModel")]
    internal class MatlabProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<IProvideProcessBackedPaletteContent, SystemModel.MatlabKind>(
                new MatlabSystemDiagramProvidePaletteContentService());
        }

        private class MatlabSystemDiagramProvidePaletteContentService : ProcessBackedPaletteAggregatingServiceBase
        {
            protected override Task<IEnumerable<PaletteElement>> DoGetPaletteElementsAsync(
                ISystemModelContent content, string paletteName, IFacadeBackedPaletteManager paletteManager)
            {
                var toReturn = new List<PaletteElement>();
                // Any palette other than Diagram gets an empty list, not null.
                if (paletteName == "Diagram")
                {
                    // The category is named after the content's alias file name without extension,
                    // so an alias of Foo.mli gives Foo. The value 0.51 is passed as the category
                    // weight.
                    var element = new MatlabSystemDiagramPaletteCategory(
                        LongPath.GetFileNameWithoutExtension(content.AliasName),
                        GetPaletteItemUniqueId(paletteManager, content),
                        paletteName, 0.51, content);
                    toReturn.Add(element);
                }

                return Task.FromResult(toReturn.AsEnumerable());
            }
        }
    }
}
