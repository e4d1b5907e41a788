using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Search;
using NationalInstruments.Shell;
using NationalInstruments.Common;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Performs an action when a user interacts with a Front Panel Palette (Controls) item result inside a Search Pane.
    /// </summary>
    [Export(typeof(HitActions))]
    [HitActionsMetadata(ControlPaletteIndexPlugin.ControlPaletteCategoryId)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ControlPaletteActionPlugin : PaletteActionPluginForUnifiedSearchPane
    {
        /// <inheritdoc/>
        public override string PaletteIdentifier => "Panel";

        /// <inheritdoc/>
        public override string ClipboardDataFormat => VIPanelControl.ClipboardDataFormat;
    }
    /// <summary>
    /// Performs an action when a user interacts with a Block Diagram Palette (Functions) item result inside a Search Pane.
    /// </summary>
    [Export(typeof(HitActions))]
    [HitActionsMetadata(FunctionPaletteIndexPlugin.FunctionPaletteCategoryId)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FunctionPaletteActionPlugin : PaletteActionPluginForUnifiedSearchPane
    {
        /// <inheritdoc/>
        public override string PaletteIdentifier => "Diagram";

        /// <inheritdoc/>
        public override string ClipboardDataFormat => VIDiagramControl.ClipboardDataFormat;
    }
}
