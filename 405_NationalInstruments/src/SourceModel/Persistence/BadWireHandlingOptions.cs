namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// What the parser does with wires that are not valid.
    /// </summary>
    public enum BadWireHandlingOptions
    {
        /// <summary>They are kept as they are.</summary>
        None,

        /// <summary>They are all fixed.</summary>
        FixAll
    }
}
