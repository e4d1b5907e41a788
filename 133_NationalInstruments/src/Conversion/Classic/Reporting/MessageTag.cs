namespace NationalInstruments.Conversion.Classic.Reporting
{
    /// <summary>
    /// Category of a message. Error is 0, so a default-initialised value reads as Error.
    /// </summary>
    public enum MessageTag
    {
        Error = 0,
        SourceFile,
        Placeholder,
        NotConverted,
        FrontPanel,
        Palette,
        // Named by the usage data writer; the numbers are not in the tree: the next free values.
        BrokenConnection,
        MissingConnection,
        IncompatibleType,
    }
}
