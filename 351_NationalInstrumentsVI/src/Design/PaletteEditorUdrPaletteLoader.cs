/*
 * Lets the palette editor build entries from UDR definition files. The predicate accepts an envoy
 * only when its model definition type equals the UDR definition keyword. The creation function
 * hands each accepted envoy to PaletteEditorUdrDefinitionCategory, which builds a category for the
 * file, fills it and adds it to the owner only if it gained elements.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a loader of palette entries based on Container components.
    /// </summary>
    [ExportPaletteLoader("PaletteEditor")]
    [PartMetadata("RootContainer", "")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    public sealed class PaletteEditorUdrPaletteLoader : PaletteEditorComponentItemsLoader
    {
        /// <inheritdoc/>
        public override Func<Envoy, bool> GetPaletteEntryCreationIsSupportedFunction()
        {
            Func<Envoy, bool> creationFunc = (fileReferenceEnvoy) =>
            {
                // Matching is by equality with the keyword, so every other file type is left to
                // other loaders.
                return fileReferenceEnvoy.ModelDefinitionType.Equals(UdrDefinition.ModelDefinitionTypeKeyword);
            };
            return creationFunc;
        }

        /// <inheritdoc/>
        public override Func<Envoy, PaletteEditorComponentCategory, Task> GetPaletteEntryCreationFunction()
        {
            Func<Envoy, PaletteEditorComponentCategory, Task> creationFunc = async (fileReferenceEnvoy, ownerCategory) =>
            {
                // The returned task completes only after the category has been populated and, if
                // it has any elements, added to ownerCategory; a definition with no associated
                // classes adds nothing.
                await PaletteEditorUdrDefinitionCategory.CreatePaletteEntryForUdrDefinitionAsync(fileReferenceEnvoy, ownerCategory);
            };
            return creationFunc;
        }
    }
}
