namespace NationalInstruments.Search
{
    // Written new (declared in no part): the names of the index fields that the search plug-ins (334, 288, 351, 381)
    // write into index documents and read back from the hits' properties. None starts with "content", so the index
    // hands them on as the hit's properties (IndexField.IsContent).

    /// <summary>The names of the well-known index fields.</summary>
    public static class FieldName
    {
        /// <summary>The identifier of a palette element.</summary>
        public const string ElementId = "elementId";

        /// <summary>The identifier of the palette that holds an element.</summary>
        public const string PaletteIdentifier = "paletteIdentifier";

        /// <summary>Whether a palette element is a leaf.</summary>
        public const string IsPaletteLeaf = "isPaletteLeaf";

        /// <summary>The quick-drop shortcut of a palette element.</summary>
        public const string Shortcut = "shortcut";

        /// <summary>Set when the indexed element has an icon.</summary>
        public const string HasIcon = "hasIcon";

        /// <summary>The filter (searchable content name) of a searchable property.</summary>
        public const string Filter = "filter";

        /// <summary>The name of the attached search plug-in that searches a property's symbols.</summary>
        public const string AttachedPlugin = "attachedPlugin";

        /// <summary>The type of an indexed element.</summary>
        public const string ElementType = "elementType";

        /// <summary>The search type of an indexed element.</summary>
        public const string SearchType = "searchType";

        /// <summary>The name of an indexed object.</summary>
        public const string ObjectName = "objectName";

        /// <summary>The text range of a match in a document.</summary>
        public const string TextLocation = "textLocation";

        /// <summary>The name of a data item.</summary>
        public const string DataItemName = "dataItemName";

        /// <summary>The time stamp of a data item.</summary>
        public const string DataItemTimestamp = "dataItemTimestamp";
    }
}
