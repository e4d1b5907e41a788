namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>Array orientation</summary>
    public enum ArrayOrientation
    {
        /// <summary>Row-based orientation</summary>
        RowBased = 0,
        /// <summary>Col-based orientation</summary>
        ColBased = 1
    }
}
