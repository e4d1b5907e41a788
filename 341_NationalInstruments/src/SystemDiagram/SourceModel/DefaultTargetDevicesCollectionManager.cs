namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Written new from its callers (the C Series motion control, synchronization, serial and powertrain palette
    /// categories, which name their categories in its namespace): the device collection of the default targets, of
    /// which the tree uses only the XML namespace of its device categories. The value is the namespace the generated
    /// composition caches give those categories' expanded item names ("{...CSeries}Powertrain") and the other C Series
    /// palette categories name theirs in.
    /// </summary>
    public static class DefaultTargetDevicesCollectionManager
    {
        /// <summary>The XML namespace of the collection's device categories.</summary>
        public const string DeviceCategoryNamespaceName = "http://www.ni.com/SystemDesigner/CSeries";
    }
}
