namespace NationalInstruments.Restricted.CCode.Resources
{
    // Written new (the tree holds neither the table nor its class): the descriptions of the C node's build messages that
    // ErrorTextProvider hands to the compiler's message texts, by the message keys of DfirMessageKeys (CodeParse,
    // LibraryBuild, ActionMessage) and LibraryNotBuiltError; ErrorDescriptions.resx, texts from the names. ErrorAttributeTitles.resx holds the
    // titles of their attributes for the class beside it (ErrorAttributeTitles.Designer.cs).

    /// <summary>The descriptions of the C node's build messages.</summary>
    internal static class ErrorDescriptions
    {
        // The text the C compiler's reflector gives every message of the build messages' dictionary (CCodeMocReflector).
        internal static string LibraryNotBuiltError => new global::System.Resources.ResourceManager(typeof(ErrorDescriptions)).GetString("LibraryNotBuiltError");
    }
}
