using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.Common;
using NationalInstruments.ComponentEditor.Design;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Factory for creating the service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectBasedPaletteService))]
    [BindsToKeyword("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
    public class GTypeDefinitionProjectBasedPaletteServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates an instance of the type definition project pallette service
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new GTypeDefinitionProjectBasedPaletteService();
        }

        private class GTypeDefinitionProjectBasedPaletteService : EnvoyService, IProjectBasedPaletteService
        {
            public async Task<IEnumerable<PaletteElement>> GetPaletteContentAsync(Envoy envoy, PaletteKey paletteKey)
            {
                var paletteElements = new List<PaletteElement>();
                // Only the "Diagram" palette gets content, matching CanCreatePaletteContent; any
                // other key, a null envoy or an envoy in an invalid state gives an empty list.
                if (envoy != null && envoy.IsValidState() && paletteKey.BaseName == "Diagram")
                {
                    GTypeDefinitionVIDiagramPaletteCategory paletteCategory = new GTypeDefinitionVIDiagramPaletteCategory(envoy, GetUniqueId(envoy));
                    paletteElements.Add(paletteCategory);
                }
                return paletteElements;
            }

            /// <summary>
            /// Return true for the palette keys used by this class
            /// </summary>
            public bool CanCreatePaletteContent(PaletteKey paletteKey)
            {
                return paletteKey.BaseName == "Diagram";
            }

            /// <summary>
            /// Gets the unique id used by the type definition topic.
            /// </summary>
            private static string GetUniqueId(Envoy envoy)
            {
                // Example: an envoy whose absolute qualified name is Q gets the id "GTYPE_ID_Q".
                // The prefix is marked not localized, so the id is the same in every language.
                return $"{LocalizationHelpers.NotLocalized(@"GTYPE_ID_")}{envoy.MakeAbsoluteQualifiedName()}";
            }
        }
    }
}
