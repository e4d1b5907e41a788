namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides a list of constants defining known palette keywords used when configuring palette items.
    /// </summary>
    public static class PaletteConstants
    {
        /// <summary>
        /// Palette keyword that indicates the palette item should be pasted into the array being replaced along with
        /// any hierarchies connected to it.
        /// </summary>
        public const string ReplaceInArrayHierarchyPaletteKeyword = "ReplaceInArrayHierarchy";

        /// <summary>
        /// Palette keyword that indicates the palette item should be pasted into the cluster being replaced along with
        /// any hierarchies connected to it.
        /// </summary>
        public const string ReplaceInClusterHierarchyPaletteKeyword = "ReplaceInClusterHierarchy";

        /// <summary>
        /// Palette keyword that indicates the palette item should be pasted into the array being replaced.
        /// </summary>
        public const string ReplaceInArrayPaletteKeyword = "ReplaceInArray";

        /// <summary>
        /// Palette keyword that indicates the palette item should be pasted into the cluster being replaced.
        /// </summary>
        public const string ReplaceInClusterPaletteKeyword = "ReplaceInCluster";
    }
}
