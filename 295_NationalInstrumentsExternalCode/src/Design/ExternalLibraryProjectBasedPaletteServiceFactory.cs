/*
 * Supplies palette content for an envoy. The exported factory creates a private service, and its
 * GetPaletteContentAsync builds at most one palette category named after the envoy's file, awaits
 * its initialization and returns it in a list. A null or invalid envoy yields an empty sequence
 * rather than null. CanCreatePaletteContent reports true for every key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Provides a palette for ExternalLibrary.DocPalette based on the envoy's
    /// <see cref="ExternalLibraryDefinition"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectBasedPaletteService))]
    [ProvidedInterface(typeof(IProjectBasedPaletteService))]
    [BindsToKeyword("ExternalLibraryPaletteSupport")]
    [ImmediateBind]
    public class ExternalLibraryProjectBasedPaletteServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new ExternalLibraryProjectBasedPaletteService();
        }

        private class ExternalLibraryProjectBasedPaletteService : EnvoyService, IProjectBasedPaletteService
        {
            /// <inheritdoc />
            public async Task<IEnumerable<PaletteElement>> GetPaletteContentAsync(Envoy envoy, PaletteKey paletteKey)
            {
                List<PaletteElement> paletteElements = new List<PaletteElement>();

                // Both checks must pass for any category to be built; otherwise the empty list is
                // returned.
                if (envoy != null && envoy.IsValidState())
                {
                    // Uses the last segment of the envoy's name with its extension removed, so a
                    // name ending in "Math.dll" gives "Math".
                    var name = LongPath.GetFileNameWithoutExtension(envoy.Name.Last);
                    // A new GUID string is generated on each call, so repeated calls for the same
                    // envoy yield categories with different identifiers.
                    var externalLibraryPaletteCategory = new ExternalLibraryProjectBasedPaletteCategory(
                        name, 
                        string.Empty, 
                        Guid.NewGuid().ToString(), 
                        paletteKey.BaseName, 
                        0.5, 
                        envoy);

                    // Initialization is awaited before the category is added, so the returned
                    // category has already been initialized.
                    await externalLibraryPaletteCategory.InitializeAsync();

                    paletteElements.Add(externalLibraryPaletteCategory);
                }

                return paletteElements.AsEnumerable();
            }

            /// <inheritdoc />
            public bool CanCreatePaletteContent(PaletteKey paletteKey)
            {
                return true; // this is not actually used, so we can't possibly know whether we can create it or not.
            }
        }
    }
}
