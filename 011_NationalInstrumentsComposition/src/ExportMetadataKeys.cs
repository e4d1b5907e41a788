namespace NationalInstruments.Composition
{
    /// <summary>
    /// Names of the part metadata keys the composition set reads (written new: 339's parts name the class).
    /// </summary>
    public static class ExportMetadataKeys
    {
        /// <summary>
        /// A part carrying this key lives in the composition set's root container and is shared by all its hosts.
        /// </summary>
        public const string RootContainer = "RootContainer";

        /// <summary>
        /// An export carrying this key is attached to the document editors whose kind its value names (309's terminal
        /// owner listener on the diagram editor).
        /// </summary>
        public const string AttachToDocumentEditor = "AttachToDocumentEditor";
    }
}
