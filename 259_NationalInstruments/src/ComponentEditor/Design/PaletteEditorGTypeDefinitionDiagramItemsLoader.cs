/*
 * Registers a palette editor loader that accepts only envoys whose model definition type is the
 * TypeDefinition binding keyword. For each such envoy, it creates the palette entry by awaiting
 * the type definition diagram category's creation method with the envoy and its owning category.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.MocCommon.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.Tools;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Provides the <see cref="PaletteEditorComponentItemsLoader"/> interface support for defining entries for TypeDefinitions
    /// </summary>
    [ExportPaletteLoader("PaletteEditor"), PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    public class PaletteEditorGTypeDefinitionDiagramItemsLoader : PaletteEditorComponentItemsLoader
    {
        /// <inheritdoc />
        public override Func<Envoy, bool> GetPaletteEntryCreationIsSupportedFunc()
        {
            // The fixed string is converted to a BindingKeyword and compared for equality, so
            // envoys of any other model type are rejected.
            return fileReferenceEnvoy => fileReferenceEnvoy.ModelDefinitionType.Equals((BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition");
        }

        /// <inheritdoc />
        public override Func<Envoy, PaletteEditorComponentCategory, Task> GetPaletteEntryCreationFunc()
        {
            return async (fileReferenceEnvoy, ownerCategory) =>
            {
                await PaletteEditorTypeDefinitionDiagramCategory.CreatePaletteEntryForTypeDefinitionAsync(fileReferenceEnvoy, ownerCategory);
            };
        }
    }
}
