namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// How a model is parsed: why, under which name, and what is done with content that is not understood.
    /// </summary>
    public class ModelParserOptions
    {
        /// <summary>Gets or sets what is done with wires that are not valid.</summary>
        public BadWireHandlingOptions BadWireHandling { get; set; }

        /// <summary>Gets or sets the name of what is parsed (for messages).</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets why the model is parsed.</summary>
        public ParseReason ParseReason { get; set; } = ParseReason.Load;

        /// <summary>Gets or sets whether content that is not understood makes the parse fail.</summary>
        public bool ThrowExceptionForUnknownContent { get; set; }

        /// <summary>
        /// Gets or sets whether a checksum stored with the file is checked. The files this generation writes carry no
        /// checksum, so there is nothing to compare and a file loads the same either way.
        /// </summary>
        public bool ValidateChecksum { get; set; }
    }
}
