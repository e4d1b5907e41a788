/*
 * Supplies the palette content for a shared resource collection item. It finds the item's envoy
 * and loads the referenced file if it is not loaded yet. It then wraps the collection in one
 * initialized palette category, returns that category, and releases any file lock it took.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SharedResourceCollections.Design
{
    internal class SharedResourceCollectionProvideProcessBackedPaletteContentService :
        ProcessBackedPaletteAggregatingServiceBase
    {
        /// <inheritdoc cref="ProcessBackedPaletteAggregatingServiceBase.DoGetPaletteElementsAsync(ISystemModelContent,string,IFacadeBackedPaletteManager)"/>
        protected override async Task<IEnumerable<PaletteElement>> DoGetPaletteElementsAsync(ISystemModelContent content,
         string paletteName, IFacadeBackedPaletteManager paletteManager)
        {
            var paletteItems = new List<PaletteElement>();
            var facade = content.FindSystemModelFacade();
            var associatedEnvoy = facade.GetAssociatedEnvoy(content);

            // A missing envoy, or one that is detached or detaching, yields no palette entries.
            if (associatedEnvoy == null || associatedEnvoy.IsDetachedOrDetaching())
            {
                return Enumerable.Empty<PaletteElement>();
            }

            ILockedSourceFile lockedSourceFile = null;
            try
            {
                if (!associatedEnvoy.GetReferencedFileService().ReferencedFileLoaded)
                {
                    // The lock returned by the load is held while the category is built and is
                    // released in the finally block.
                    lockedSourceFile = await associatedEnvoy.LoadAsync();
                }

                var sharedResourceCollection = (SharedResourceCollection)associatedEnvoy.ReferenceDefinition;
                var paletteItem = new SharedResourceCollectionPaletteElementCategory(paletteManager.EnvoyForPalette,
                    sharedResourceCollection, paletteManager.PaletteKey, GetPaletteItemUniqueId(paletteManager, content));
                // Initialization runs while the file is still loaded and locked, before the
                // category is returned.
                await paletteItem.InitializeAsync();
                paletteItems.Add(paletteItem);
            }
            catch (EnvoyLoadException)
            {
            }
            finally
            {
                lockedSourceFile?.Dispose();
            }

            // Holds at most one category. It is empty when loading threw EnvoyLoadException, so
            // that failure never reaches the caller.
            return paletteItems;
        }
    }
}
