namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Why a model is being generated to XML.
    /// </summary>
    public enum GenerationReason
    {
        /// <summary>The model is saved to its file.</summary>
        Save,

        /// <summary>The model is copied in place (copy and paste, duplicate).</summary>
        InPlaceCopy,

        /// <summary>The model is propagated to the linked copies of its content.</summary>
        LinkedContextPropagation,

        /// <summary>The model is copied to the clipboard.</summary>
        Clipboard
    }
}
