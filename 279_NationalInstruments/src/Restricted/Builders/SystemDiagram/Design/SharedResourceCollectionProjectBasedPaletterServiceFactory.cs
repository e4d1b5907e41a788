using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SharedResourceCollections.Design;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.Components.Design;

namespace NationalInstruments.Restricted.Builders.SystemDiagram.Design
{
    /// <summary>
    /// Service for associating a palette with a shared resource collection file reference envoy
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectBasedPaletteService))]
    [ProvidedInterface(typeof(IProjectBasedPaletteService))]
    [BindsToKeyword("SharedResourceCollection")]
    public class SharedResourceCollectionProjectBasedPaletterServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new SharedResourceCollectionProjectBasedPaletteService();
        }

        /// <summary>
        /// Service for providing the palettes for shared resource collection envoys when they are built into a build environment.
        /// </summary>
        private class SharedResourceCollectionProjectBasedPaletteService : EnvoyService, IProjectBasedPaletteService
        {
            /// <inheritdoc/>
            public async Task<IEnumerable<PaletteElement>> GetPaletteContentAsync(Envoy envoy, PaletteKey paletteKey)
            {
                var paletteItems = new List<PaletteElement>();

                // Get the shared resource collection definition from the FRR
                var sharedResourceCollectionWrapper = AssociatedEnvoy;
                // A missing or detaching envoy gives an empty palette rather than an attempt to
                // load.
                if (sharedResourceCollectionWrapper == null || sharedResourceCollectionWrapper.IsDetachedOrDetaching())
                {
                    return Enumerable.Empty<PaletteElement>();
                }

                ILockedSourceFile lockedResource = null;
                try
                {
                    // Load all of the other libraries referenced by the shared resource collection
                    if (!sharedResourceCollectionWrapper.GetReferencedFileService().ReferencedFileLoaded)
                    {
                        // The file is loaded only when it is not loaded yet, and only then is
                        // there a lock to release.
                        lockedResource = await sharedResourceCollectionWrapper.LoadAsync();
                    }

                    // The reference definition is read only after the load, so it is there for a
                    // file that was just loaded.
                    var sharedResourceCollection = (SharedResourceCollection)sharedResourceCollectionWrapper.ReferenceDefinition;
                    var uniqueId = NationalInstruments.MetaDiagram.SourceModel.DiagramProjectItemsPaletteUniqueIdUtilities.GetUniqueId(envoy);

                    var paletteItem = new SharedResourceCollectionPaletteElementCategory(envoy, sharedResourceCollection, paletteKey, uniqueId);
                    // The category is initialised before it is added, so callers never get an
                    // element that is not initialised.
                    await paletteItem.InitializeAsync();
                    paletteItems.Add(paletteItem);
                }
                catch (EnvoyLoadException)
                {
                    // Shared resource collection couldn't load. Don't provide a palette.
                }
                finally
                {
                    // The lock is released on every path, including a failed load, and only if
                    // this call took it.
                    lockedResource?.Dispose();
                }

                // Holds the one category on success, and is empty when the load fails.
                return paletteItems;
            }

            /// <inheritdoc/>
            public bool CanCreatePaletteContent(PaletteKey paletteKey)
            {
                // Content is offered for every palette key.
                return true;
            }
        }
    }
}
