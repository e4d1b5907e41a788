/*
 * Supplies system diagram palette elements for a shared library. For the Diagram palette it
 * returns one initialized category named after the library file; for any other palette it returns
 * an empty sequence.
 */
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.ExternalCode.Design
{
    internal class SharedLibrarySystemDiagramProvidePaletteContentService : ProcessBackedPaletteAggregatingServiceBase
    {
        protected override async Task<IEnumerable<PaletteElement>> DoGetPaletteElementsAsync(ISystemModelContent content, string paletteName, IFacadeBackedPaletteManager paletteManager)
        {
            var paletteElements = new List<PaletteElement>();

            // Only the Diagram palette gets a shared library category; any other name falls
            // through to the empty list.
            if (paletteName == "Diagram")
            {
                // The category is named by the alias without its extension, so an alias of
                // math.dll gives math, and it has weight 0.5; InitializeAsync is awaited before
                // the category is returned.
                var sharedLibraryCategory = new SharedLibrarySystemDiagramPaletteCategory(LongPath.GetFileNameWithoutExtension(content.AliasName), GetPaletteItemUniqueId(paletteManager, content), paletteName, .5, content);
                await sharedLibraryCategory.InitializeAsync();
                paletteElements.Add(sharedLibraryCategory);
            }

            return paletteElements.AsEnumerable();
        }
    }
}
