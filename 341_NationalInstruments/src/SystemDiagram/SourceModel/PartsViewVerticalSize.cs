namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// How much of a hardware item's parts view is shown vertically (the DocumentModel.PartsViewVerticalSize property).
    /// </summary>
    public enum PartsViewVerticalSize
    {
        /// <summary>All of the parts are shown (the default).</summary>
        FullyExpanded,

        /// <summary>The parts view is reduced to its minimal height.</summary>
        Minimized,

        /// <summary>The parts view is collapsed.</summary>
        FullyCollapsed,

        /// <summary>The parts view is empty and hidden.</summary>
        EmptyHidden
    }
}
