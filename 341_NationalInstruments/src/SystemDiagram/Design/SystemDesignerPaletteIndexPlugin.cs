/*
 * Exported through MEF as a non-persistent index generator for the Palette::SystemDesigner search
 * category. It reuses PaletteIndexPlugin and passes "SystemDiagram" as the palette base to limit
 * indexing to.
 */
using NationalInstruments.Design;
using NationalInstruments.Search;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.Design
{

  /// <summary>
  /// Implements the search index for the Palette::SystemDesigner category.
  /// </summary>
  [Export(typeof (IndexGeneratorNonPersistent))]
  [PartMetadata("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
  [IndexMetadata("Palette::SystemDesigner", typeof(Restricted.SystemDesigner.Resources.LocalizedStrings), "SystemDiagramPalette_DisplayName", "{C4421260-2122-48A1-B7A8-3910667D2D0A}", 0.8)]
  public class SystemDesignerPaletteIndexPlugin : PaletteIndexPlugin
  {
    /// <summary>
    /// This repeats the category string in the IndexMetadata attribute, so the two must be kept
    /// identical.
    /// </summary>
    internal const string SystemDesignerPaletteCategoryId = "Palette::SystemDesigner";

    /// <inheritdoc/>
    protected override string LimitToPaletteBase => "SystemDiagram";
  }
}
