using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Search;
using NationalInstruments.VI.Resources;
using NationalInstruments.Common;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The data generator for the FrontPanel palette (control palette) items.
    /// </summary>
    [IndexMetadata(ControlPaletteCategoryId, typeof(LocalizedStrings), nameof(LocalizedStrings.FrontPanelPalette_DisplayName), "{C4421260-2122-48A1-B7A8-3910667D2D0A}", 0.9)]
    [Export(typeof(IndexGeneratorNonPersistent))]
    public class ControlPaletteIndexPlugin : PaletteIndexPlugin
    {
        /// <summary>
        /// The name of the "FrontPanel Palette" search category.
        /// </summary>
        public const string ControlPaletteCategoryId = "Palette::Panel";

        /// <inheritdoc/>
        protected override string LimitToPaletteBase => "Panel";
    }

    /// <summary>
    /// The data generator for the Function palette (diagram palette) items.
    /// </summary>
    [IndexMetadata(FunctionPaletteCategoryId, typeof(LocalizedStrings), nameof(LocalizedStrings.BlockDiagramPalette_DisplayName), "{C4421260-2122-48A1-B7A8-3910667D2D0A}", 0.8)]
    [Export(typeof(IndexGeneratorNonPersistent))]
    public class FunctionPaletteIndexPlugin : PaletteIndexPlugin
    {
        /// <summary>
        /// The name of the "Functions" search category.
        /// </summary>
        public const string FunctionPaletteCategoryId = "Palette::Diagram";

        /// <inheritdoc/>
        protected override string LimitToPaletteBase => "Diagram";
    }
}
