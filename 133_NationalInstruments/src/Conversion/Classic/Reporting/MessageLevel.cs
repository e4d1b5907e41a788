namespace NationalInstruments.Conversion.Classic.Reporting
{
    /// <summary>
    /// Severity of a message. Info is 0, so a default-initialised value means Info.
    /// </summary>
    public enum MessageLevel
    {
        Info = 0,
        ReviewRequired,
        ManualFix,
        Warning, // PXI target conversion's warning: no value in the tree, the next free one
    }
}
