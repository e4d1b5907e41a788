namespace NationalInstruments.ContextualHelp.View
{
    // Written new: the area 318's control definition document points its overlay help at.
    public static partial class OverlayHelpProviderVisualId
    {
        /// <summary>A document's editor.</summary>
        public const string Editor = "Editor";
    }
}
