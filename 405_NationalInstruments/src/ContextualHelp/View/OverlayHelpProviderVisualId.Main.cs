namespace NationalInstruments.ContextualHelp.View
{
    // Written new: the areas 341's system designer documents point their overlay help at (its main view, and the editor
    // of a document the shell has no area of its own for).
    public static partial class OverlayHelpProviderVisualId
    {
        /// <summary>The main view of a document.</summary>
        public const string Main = "Main";

        /// <summary>The editor of a document of a kind the shell has no area of its own for.</summary>
        public const string UnknownEditor = "UnknownEditor";
    }
}
