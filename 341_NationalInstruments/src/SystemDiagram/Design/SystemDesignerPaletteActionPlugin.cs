/*
 * Exports a shared HitActions part tagged with the palette metadata key; it overrides only the
 * palette identifier and the clipboard data format, and the search-pane base class supplies the
 * rest.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.Search;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    [Export(typeof(HitActions))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [HitActionsMetadata("Palette::SystemDesigner")]
    internal sealed class SystemDesignerPaletteActionPlugin : PaletteActionPluginForUnifiedSearchPane
    {
        public override string PaletteIdentifier => "SystemDiagram";

        /// <summary>
        /// Takes the clipboard format from the source-model constants.
        /// </summary>
        public override string ClipboardDataFormat => SystemDiagramConstants.ClipboardDataFormat;
    }
}
