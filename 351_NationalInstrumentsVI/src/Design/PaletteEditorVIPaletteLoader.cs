/*
 * Supplies the palette editor with two delegates: a predicate that allows entry creation only for
 * envoys accepted by VIToPaletteContentService.IsVIDocument, and an async function that creates
 * the entry for such an envoy in the given category.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A palette loader which is used to create/delete entries in the <see cref="MocCommon.Components.SourceModel.PaletteEditorComponentCategory" />.
    /// </summary>
    [ExportPaletteLoader("PaletteEditor")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [ExcludedIfKeyword("SCL")]
    [PartMetadata("RootContainer", "")]
    public class PaletteEditorVIPaletteLoader : PaletteEditorComponentItemsLoader
    {
        /// <inheritdoc/>
        public override Func<Envoy, bool> GetPaletteEntryCreationIsSupportedFunction()
        {
            // Method group conversion to the predicate delegate; every call returns a delegate for
            // the same check.
            return VIToPaletteContentService.IsVIDocument;
        }

        /// <inheritdoc/>
        public override Func<Envoy, PaletteEditorComponentCategory, Task> GetPaletteEntryCreationFunction()
        {
            // The lambda awaits the creation, so any exception it raises surfaces through the
            // returned Task.
            return async (fileReferenceEnvoy, ownerCategory) => await PaletteEditorComponentCategory.CreatePaletteEntryForEnvoyAsync(fileReferenceEnvoy, ownerCategory);
        }
    }
}
