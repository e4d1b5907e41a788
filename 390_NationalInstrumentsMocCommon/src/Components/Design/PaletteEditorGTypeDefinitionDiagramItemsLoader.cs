using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{

    /// <summary>
    /// Composition item converter for G Type Definition Diagram Items
    /// </summary>
    [ExportPaletteLoader("PaletteEditor")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [PartMetadata("RootContainer", "")]
    public class PaletteEditorGTypeDefinitionDiagramItemsLoader : PaletteEditorComponentItemsLoader
    {
        /// <summary>
        /// Gets function to evaluate if palette entry can be created from a given file reference
        /// </summary>
        /// <returns>bool indicating if palette entry can be created from file reference</returns>
        public override Func<Envoy, bool> GetPaletteEntryCreationIsSupportedFunction()
        {
            // Only file references whose model definition type is the type definition keyword get
            // palette entries from this loader.
            return fileReferenceEnvoy => fileReferenceEnvoy.ModelDefinitionType.Equals((BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition");
        }

        /// <summary>
        /// Gets the function to execute palette entry creation for for a given file reference
        /// </summary>
        /// <returns>The function to execute palette entry creation for for a given file reference</returns>
        public override Func<Envoy, PaletteEditorComponentCategory, Task> GetPaletteEntryCreationFunction()
        {
            // Creation is delegated to the type definition diagram category, which adds the entry
            // under the given owner category.
            return async (fileReferenceEnvoy, ownerCategory) =>
            {
                await PaletteEditorTypeDefinitionDiagramCategory.CreatePaletteEntryForTypeDefinitionAsync(fileReferenceEnvoy, ownerCategory);
            };
        }
    }
}
