/*
 * Connects the "DspDiagram" palette to unified search actions by giving the palette id and the
 * clipboard data format for its hits, which comes from the diagram model type aliased as
 * Multirate.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.Search;
using Multirate = NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel;
namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Palette.SearchPalettePlugins
{
    /// <summary>
    /// Uses the same metadata key as the index metadata on DspDiagramPaletteIndexPlugin.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(HitActions))]
    [HitActionsMetadata("Palette::DspDiagram")]
    public class DspDiagramPaletteActionPlugin : PaletteActionPluginForUnifiedSearchPane
    {
        /// <summary>
        /// The MultirateDiagram PaletteCategory Identifier.
        /// </summary>
        public override string PaletteIdentifier
        {
            get
            {
                // Same palette id as the loaders' ExportPaletteLoader attributes.
                return "DspDiagram";
            }
        }

        /// <summary>
        /// The MultirateDiagram Clipboard Data Format Identifier.
        /// </summary>
        public override string ClipboardDataFormat
        {
            get
            {
                return Multirate.ClipboardDataFormat;
            }
        }
    }
}
