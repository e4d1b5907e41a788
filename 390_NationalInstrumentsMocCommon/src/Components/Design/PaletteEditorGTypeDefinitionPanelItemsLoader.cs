using System;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Populates the palette with type definitions
    /// </summary>
    [ExportPaletteLoader("PaletteEditor")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [PartMetadata("RootContainer", "")]
    public class PaletteEditorGTypeDefinitionPanelItemsLoader : PaletteEditorComponentItemsLoader
    {
        /// <summary>
        /// Gets a value indicating if the <see cref="Func"/> that creates the palette item is available
        /// </summary>
        /// <returns>The Func that returns if the palette creation is applicable to the model definition type.</returns>
        public override Func<Envoy, bool> GetPaletteEntryCreationIsSupportedFunction()
        {
            // Only file references whose model definition type is this exact keyword are handled
            // by this loader.
            return (fileReferenceEnvoy) => fileReferenceEnvoy.ModelDefinitionType.Equals((BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition");
        }

        /// <summary>
        /// Gets the method that will be called to create the PaletteItems
        /// </summary>
        /// <returns>Creates an importer for File Reference items to create a Palette entry.</returns>
        /// <remarks>If a projection is satisfied but not currently available, the Envoy will be sent to the function asynchronously when it becomes available.</remarks>
        public override Func<Envoy, PaletteEditorComponentCategory, Task> GetPaletteEntryCreationFunction()
        {
            // The returned function awaits creation so the caller can observe completion of the
            // asynchronous palette population.
            return async (fileReferenceEnvoy, ownerCategory) =>
            {
                await PaletteEditorTypeDefinitionPanelCategory.CreatePaletteEntryForTypeDefinitionAsync(
                    fileReferenceEnvoy,
                    ownerCategory);
            };
        }
    }
}
