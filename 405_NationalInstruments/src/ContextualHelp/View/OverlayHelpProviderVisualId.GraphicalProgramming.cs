namespace NationalInstruments.ContextualHelp.View
{
    // Written new: the area 205's test panel document points its overlay help at.
    public static partial class OverlayHelpProviderVisualId
    {
        /// <summary>The graphical programming area (a diagram and the panels that configure its nodes).</summary>
        public const string GraphicalProgramming = "GraphicalProgramming";
    }
}
