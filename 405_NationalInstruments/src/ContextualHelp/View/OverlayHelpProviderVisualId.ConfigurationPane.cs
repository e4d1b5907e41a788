namespace NationalInstruments.ContextualHelp.View
{
    // Written new: the area 259's distribution document points its overlay help at.
    public static partial class OverlayHelpProviderVisualId
    {
        /// <summary>The configuration pane.</summary>
        public const string ConfigurationPane = "ConfigurationPane";
    }
}
