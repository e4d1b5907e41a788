namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// The item type names of an older project file's items (as GuidToItemTypeMapping gives them) that the
    /// project item converters are exported for.
    /// </summary>
    public static class ItemTypes
    {
        public const string Folder = "Folder";
        public const string LVClass = "LVClass";
        public const string Document = "Document";
        public const string Library = "Library";
        public const string Dependencies = "Dependencies";
        public const string Build = "Build";
    }
}
