using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Search;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Shared MEF part keyed by "Palette::Panel", matching
    /// ControlPaletteIndexPlugin.ControlPaletteCategoryId.
    /// </summary>
    [Export(typeof (HitActions))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [HitActionsMetadata("Palette::Panel")]
    public class ControlPaletteActionPlugin : PaletteActionPluginForUnifiedSearchPane
    {
        /// <summary>
        /// Control palette id.
        /// </summary>
        public override string PaletteIdentifier => "Panel";

        /// <summary>
        /// Returns the clipboard data format associated with this editor.
        /// </summary>
        public override string ClipboardDataFormat => VIPanelControl.ClipboardDataFormat;
    }

    /// <summary>
    /// Keyed by "Palette::Diagram", matching FunctionPaletteIndexPlugin.FunctionPaletteCategoryId.
    /// </summary>
    [Export(typeof (HitActions))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [HitActionsMetadata("Palette::Diagram")]
    public class FunctionPaletteActionPlugin : PaletteActionPluginForUnifiedSearchPane
    {
        /// <summary>
        /// Function palette id.
        /// </summary>
        public override string PaletteIdentifier => "Diagram";

        /// <summary>
        /// Returns the clipboard data format associated with this editor.
        /// </summary>
        public override string ClipboardDataFormat => VIDiagramControl.ClipboardDataFormat;
    }

    /// <summary>
    /// Index plugin for Control Palette
    /// </summary>
    [Export(typeof(IndexGeneratorNonPersistent))]
    [IndexMetadata(ControlPaletteCategoryId, typeof(LocalizedStrings),
        "FrontPanelPalette_DisplayName",
        "{C4421260-2122-48A1-B7A8-3910667D2D0A}", 0.9)]
    public class ControlPaletteIndexPlugin : PaletteIndexPlugin
    {
        /// <summary>
        /// Category id associated with this plugin
        /// </summary>
        public const string ControlPaletteCategoryId = "Palette::Panel";
        /// <summary>
        /// Name of the palette
        /// </summary>
        protected override string LimitToPaletteBase => "Panel";
    }

    /// <summary>
    /// Index plugin for Function Palette
    /// </summary>
    [Export(typeof(IndexGeneratorNonPersistent))]
    [IndexMetadata(FunctionPaletteCategoryId, typeof(LocalizedStrings),
        "BlockDiagramPalette_DisplayName",
        "{C4421260-2122-48A1-B7A8-3910667D2D0A}", 0.8)]
    public class FunctionPaletteIndexPlugin : PaletteIndexPlugin
    {
        /// <summary>
        /// Category id associated with this plugin
        /// </summary>
        public const string FunctionPaletteCategoryId = "Palette::Diagram";
        /// <summary>
        /// Name of the palette
        /// </summary>
        protected override string LimitToPaletteBase => "Diagram";
    }
}
