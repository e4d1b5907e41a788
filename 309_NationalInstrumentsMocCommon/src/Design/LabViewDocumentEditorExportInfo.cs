namespace NationalInstruments.MocCommon.Design
{
    // Written new (declared in no part): TerminalOwnerViewModelListener's export names the editor it attaches to.

    /// <summary>
    /// The kinds of document editor an export attaches to (the value of
    /// <see cref="Composition.ExportMetadataKeys.AttachToDocumentEditor"/>).
    /// </summary>
    public static class LabViewDocumentEditorExportInfo
    {
        /// <summary>The block diagram's editor.</summary>
        public const string Diagram = "Diagram";
    }
}
