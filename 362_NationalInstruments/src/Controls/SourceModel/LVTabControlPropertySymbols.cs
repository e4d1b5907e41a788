using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    // Written new (declared in no part): the tab control's view model names the properties it shows on its view by this
    // class's members (the symbols the tab control model and its bases declare).

    /// <summary>
    /// The properties of a tab control (<see cref="LVTabControlModel"/>) that its view shows.
    /// </summary>
    public static class LVTabControlPropertySymbols
    {
        /// <summary>The side of the control the tab strip stands on.</summary>
        public static readonly PropertySymbol TabStripPlacement = LVTabControlModel.TabStripPlacementSymbol;

        /// <summary>The index of the selected tab.</summary>
        public static readonly PropertySymbol SelectedIndex = LVTabControlModel.SelectedIndexSymbol;

        /// <summary>The colour of the selected tab's header text.</summary>
        public static readonly PropertySymbol Foreground = VisualModel.ForegroundSymbol;

        /// <summary>The colour of the other tabs' header text.</summary>
        public static readonly PropertySymbol InactiveForeground = LVTabControlModel.InactiveForegroundSymbol;

        /// <summary>The name of the control's opacity (no symbol of the tab control model declares it).</summary>
        public const string Opacity = "Opacity";

        /// <summary>The brush of the tab pages.</summary>
        public static readonly PropertySymbol Background = VisualModel.BackgroundSymbol;

        /// <summary>The thickness of the control's border.</summary>
        public static readonly PropertySymbol BorderThickness = VisualModel.BorderThicknessSymbol;

        /// <summary>The brush of the control's border.</summary>
        public static readonly PropertySymbol BorderBrush = VisualModel.BorderBrushSymbol;

        /// <summary>Whether the tab strip is shown.</summary>
        public static readonly PropertySymbol TabSelectorVisibility = LVTabControlModel.TabSelectorVisibilitySymbol;

        /// <summary>The control's design (its theme colours).</summary>
        public static readonly PropertySymbol ControlDesignInfo = PanelControlModel.ControlDesignInfoSymbol;
    }
}
