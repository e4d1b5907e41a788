namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Written new from its callers (the TestScale chassis, modules, analog, digital, voltage and power palette
    /// categories, which name their categories in its namespace): the TestScale device collection, of which the tree
    /// uses only the XML namespace of its device categories — the namespace the top-level TestScale palette category
    /// names itself in (TestScalePaletteCategory.Name), so its subcategories stay apart from the C Series ones of the
    /// same local names.
    /// </summary>
    public static class TestScaleCollectionManager
    {
        /// <summary>The XML namespace of the collection's device categories.</summary>
        public const string DeviceCategoryNamespaceName = "http://www.ni.com/SystemDesigner/TestScale";
    }
}
