namespace NationalInstruments.ContextualHelp.View
{
    // Written new: the area 288's data pane marks for the overlay help.
    public static partial class OverlayHelpProviderVisualId
    {
        /// <summary>A navigation pane (a tool window that lists the project's items, as the data pane).</summary>
        public const string NavigationPane = "NavigationPane";
    }
}
