namespace NationalInstruments.Restricted.Comparison.CompareEngine.ThirdParty
{
    /// <summary>
    /// What a piece of a text diff does: text only in the first string, only in the second, or in both.
    /// </summary>
    public enum Operation
    {
        /// <summary>The text stands only in the first string.</summary>
        Delete,

        /// <summary>The text stands only in the second string.</summary>
        Insert,

        /// <summary>The text stands in both.</summary>
        Equal
    }
}
