namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// This represents the location where something was found or declared.
    /// </summary>
    public interface ISourceReference
    {
        /// <summary>
        /// The offsets within the file where this item is declared or found.
        /// </summary>
        NationalInstruments.Core.ITextOffsetRange SourceRange { get; }
        /// <summary>
        /// Display text for the reference.
        /// </summary>
        string Text { get; }
    }
}
