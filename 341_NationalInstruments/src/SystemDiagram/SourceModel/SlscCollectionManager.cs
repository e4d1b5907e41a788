namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Written new from its callers (the Slsc, Slsc chassis and Slsc module palette categories, which name their
    /// categories in its namespace): the Slsc device collection, of which the tree uses only the XML namespace of its
    /// device categories, named as the other collections' are (the C Series and TestScale ones).
    /// </summary>
    public static class SlscCollectionManager
    {
        /// <summary>The XML namespace of the collection's device categories.</summary>
        public const string DeviceCategoryNamespaceName = "http://www.ni.com/SystemDesigner/Slsc";
    }
}
