namespace NationalInstruments.Shell
{
    // Written new (declared in no part): the part metadata names a shell component's export carries (307's script-node
    // document type; the tree's other document types and warm-ups write the same names as literals).

    /// <summary>The names of the part metadata of a shell component's export.</summary>
    public static class ShellComponentCreatorMetadataNames
    {
        /// <summary>The identifier of the export.</summary>
        public const string ExportIdentifier = "ExportIdentifier";

        /// <summary>How ready the component is for users.</summary>
        public const string CodeReadiness = "CodeReadiness";
    }
}
