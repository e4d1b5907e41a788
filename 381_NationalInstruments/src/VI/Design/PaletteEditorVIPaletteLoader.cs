using NationalInstruments.ComponentEditor.SourceModel;
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Palette loader for the palette editor.
    /// </summary>
    [ExportPaletteLoader("PaletteEditor")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [ExcludedIfKeyword("SCL")]
    public class PaletteEditorVIPaletteLoader : PaletteEditorComponentItemsLoader
    {
        /// <summary>
        /// Gets a function that determines whether palette entry creation is supported for the given <see cref="Envoy"/>.
        /// </summary>
        public override Func<Envoy, bool> GetPaletteEntryCreationIsSupportedFunc() => VIToPaletteContentService.IsVIDocument;

        /// <summary>
        /// Gets a function that will create a palette entry for the given <see cref="Envoy"/>
        /// in the given <see cref="PaletteEditorComponentCategory"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Objects provided by caller")]
        public override Func<Envoy, PaletteEditorComponentCategory, Task> GetPaletteEntryCreationFunc() =>
            async (fileReferenceEnvoy, ownerCategory) => await PaletteEditorComponentCategory.CreatePaletteEntryForEnvoyAsync(fileReferenceEnvoy, ownerCategory);
    }
}
