/*
 * Registers a palette content service for Matlab-kind processes. The service adds one Matlab
 * palette category, and only for the "Diagram" palette. The builder is a shared MEF part keyed to
 * the Matlab system model namespace. Build hands the service to the helper, and the service later
 * answers palette requests by creating and initializing the category asynchronously.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.Restricted.Matlab.SystemModel;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDesigner.DomainIntegration;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System.Collections.Generic;
using System.Linq;
#region ObjectGraphGenPf_Import_Directives
#endregion ObjectGraphGenPf_Import_Directives

namespace NationalInstruments.Restricted.Matlab.SystemDiagram.Design
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Matlab/SystemModel")]
    internal class MatlabProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The service is registered under the palette content interface and keyed to
            // MatlabKind.
            helper.RegisterService<IProvideProcessBackedPaletteContent, MatlabKind>(new MatlabSystemDiagramProvidePaletteContentService());
        }

        private class MatlabSystemDiagramProvidePaletteContentService : ProcessBackedPaletteAggregatingServiceBase
        {
            protected override async Task<IEnumerable<PaletteElement>> DoGetPaletteElementsAsync(ISystemModelContent content,
                string paletteName, IFacadeBackedPaletteManager paletteManager)
            {
                var paletteElements = new List<PaletteElement>();
                // Any other palette name gets an empty sequence, never null.
                if (paletteName == "Diagram")
                {
                    // The category takes its name from the content alias without the extension, so
                    // an alias MyFunc.mli gives MyFunc. It is given a weight of 0.51.
                    var matlabCategory = new MatlabSystemDiagramPaletteCategory(LongPath.GetFileNameWithoutExtension(content.AliasName),
                        GetPaletteItemUniqueId(paletteManager, content), paletteName, 0.51, content);
                    // Initialization must finish before the category is added and returned.
                    await matlabCategory.InitializeAsync();
                    paletteElements.Add(matlabCategory);
                }
                return paletteElements.AsEnumerable();
            }
        }
    }
}
