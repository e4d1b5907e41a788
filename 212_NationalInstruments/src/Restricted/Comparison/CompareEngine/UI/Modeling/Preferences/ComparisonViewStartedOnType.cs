namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.Modeling.Preferences
{
    /// <summary>
    /// The split the compare view starts with (the comparison preferences page's choice).
    /// </summary>
    public enum ComparisonViewStartedOnType
    {
        /// <summary>The two sides side by side.</summary>
        VerticalSplit,

        /// <summary>The two sides one above the other.</summary>
        HorizontalSplit
    }
}
