using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Modeling;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Diagram items loader to enable diagram items from packed tdd to appear in the Palette Editor.
    /// </summary>
    [ExportPaletteLoader("PaletteEditor")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    public class PaletteEditorGTypeDefinitionDiagramItemsLoader : PaletteEditorComponentItemsLoader
    {
        /// <summary>
        /// Gets the diagram source item creation delegate.
        /// </summary>
        /// <returns>The creation delegate.</returns>
        public override System.Func<NationalInstruments.SourceModel.Envoys.Envoy, bool> GetPaletteEntryCreationIsSupportedFunc()
        {
            // Only envoys whose model definition type is exactly TypeDefinition get palette
            // entries from this loader.
            return (fileReferenceEnvoy) => fileReferenceEnvoy.ModelDefinitionType.Equals((BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition");
        }

        /// <summary>
        /// Gets the delegate used to create a diagram source item palette entry.
        /// </summary>
        /// <returns>The palette entry creation delegate.</returns>
        public override System.Func<NationalInstruments.SourceModel.Envoys.Envoy, PaletteEditorComponentCategory, System.Threading.Tasks.Task> GetPaletteEntryCreationFunc()
        {
            // Delegates creation to the type-definition category helper, awaiting it so that
            // ordering within the caller is preserved.
            return async (fileReferenceEnvoy, ownerCategory) =>
            {
                await PaletteEditorTypeDefinitionDiagramCategory.CreatePaletteEntryForTypeDefinitionAsync(fileReferenceEnvoy, ownerCategory);
            };
        }
    }
}
