namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new (no part declares it): the system diagram package's catalog item names that the display info
    /// services name. The device-with-modules item is named in the system diagram's namespace (the one
    /// UpdateNoDriverCatalogItemNamesMutation gives), its local name from the member's name (not in the tree).
    /// </summary>
    public static class SystemDiagramPackageCatalog
    {
        /// <summary>The expanded XName of the legacy device-with-modules catalog item.</summary>
        public const string DeviceWithModulesCatalogItemXName = "{http://www.ni.com/SystemDesigner/SystemDiagram}DeviceWithModules";
    }
}
