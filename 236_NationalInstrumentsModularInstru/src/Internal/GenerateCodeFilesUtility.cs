namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    /// <summary>
    /// Justification texts of the code-analysis suppressions in the generated driver files.
    /// </summary>
    internal static class GenerateCodeFilesUtility
    {
        internal const string DoNotDocumentInternalMembers = "Internal members of generated driver code are not documented.";
    }
}
