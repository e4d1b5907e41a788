namespace NationalInstruments.MetaDiagram.SourceModel
{
    /// <summary>
    /// Keys of the part metadata that catalog items and display infos carry (written new: the display infos name the key here;
    /// the composition set reads it to filter parts by licence).
    /// </summary>
    public static class CatalogMetadataIds
    {
        /// <summary>
        /// The licence identifiers a part needs (a string array).
        /// </summary>
        public const string LicenseIdentifier = "LicenseIdentifier";
    }
}
