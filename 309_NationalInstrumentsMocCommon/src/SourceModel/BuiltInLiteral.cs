namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The kinds of literals that are built in.
    /// </summary>
    public enum BuiltInLiteral
    {
        /// <summary>
        /// The numeric values are explicit and may be persisted or compared, so do not renumber
        /// existing members; add new ones at the end.
        /// </summary>
        Array = 0,
        Boolean = 1,
        Cluster = 2,
        ComboBox = 3,
        Enum = 4,
        IONameConstant = 5,
        Numeric = 6,
        Path = 7,
        Ring = 8,
        String = 9,
        Timestamp = 10,
        Waveform = 11,
        // named by 133's block diagram constant converter; number not in the tree
        NotAPath = 12,
    }
}
