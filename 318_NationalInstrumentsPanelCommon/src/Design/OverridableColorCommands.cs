using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// This class is used for commands so the accessor for their implementing interfaces doesn't get inlined.
    /// </summary>
    public static class OverridableColorCommands
    {
        /// <summary>
        /// The border color command
        /// </summary>
        public static readonly ThemeBrushOverrideCommand BorderThemeBrushCommand
            = new ThemeBrushOverrideCommand(VisualModel.BorderBrushSymbol)
        {
            UniqueId = "NI.PanelControlModel:BorderColorCommand",
            LabelTitle = LocalizedStrings.OverridableColorCommands_BorderCommandName,
            Weight = .999
        };

        /// <summary>
        /// The background color command
        /// </summary>
        public static readonly ThemeBrushOverrideCommand BackgroundThemeBrushCommand
            = new ThemeBrushOverrideCommand(VisualModel.BackgroundSymbol)
        {
            UniqueId = "NI.PanelControlModel:BackgroundColorCommand",
            LabelTitle = LocalizedStrings.OverridableColorCommands_BackgroundCommandName,
            Weight = .99
        };
    }
}
