namespace NationalInstruments.Restricted.CBSCommon.DataFilesPane.Resources
{
    /// <summary>
    /// The data files pane's sort criteria: the parameters its sort commands carry and the view model compares
    /// (written new: the tree does not hold this class).
    /// </summary>
    public static class StringConstants
    {
        public const string AscendingByName = nameof(AscendingByName);
        public const string DescendingByName = nameof(DescendingByName);
        public const string AscendingByDate = nameof(AscendingByDate);
        public const string DescendingByDate = nameof(DescendingByDate);
        public const string AscendingByExtension = nameof(AscendingByExtension);
        public const string DescendingByExtension = nameof(DescendingByExtension);
    }
}
