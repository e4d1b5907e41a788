/*
 * Registers a non-persistent search index for the "DspDiagram" palette under a localized display
 * name, with entries limited to that palette through LimitToPaletteBase.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Search;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Palette.SearchPalettePlugins
{
    /// <summary>
    /// The first argument is the index key, which is also used by DspDiagramPaletteActionPlugin and
    /// DspDiagramPaletteCategoryId.
    /// </summary>
    [Export(typeof(IndexGeneratorNonPersistent))]
    [IndexMetadata("Palette::DspDiagram", typeof(LocalizedStrings), "DspDiagramPalette_DisplayName", "{C4421260-2122-48A1-B7A8-3910667D2D0A}", 0.8)]
    public class DspDiagramPaletteIndexPlugin : PaletteIndexPlugin
    {
        /// <summary>
        /// <see cref="NationalInstruments.Design.PaletteIndexPlugin.LimitToPaletteBase"/>
        /// </summary>
        protected override string LimitToPaletteBase 
        {
            get { return "DspDiagram"; }
        }

        /// <summary>
        /// Holds the same string as the IndexMetadata key above.
        /// </summary>
        public const string DspDiagramPaletteCategoryId = "Palette::DspDiagram";
    }
}
