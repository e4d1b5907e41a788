namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The messages about the format of a file.
    /// </summary>
    public static class FileFormatMessageDescriptors
    {
        /// <summary>Content of the file was not understood and was skipped.</summary>
        public static MessageDescriptor SkippedContent { get; } = new MessageDescriptor(nameof(SkippedContent), "Content of the file that is not understood was skipped.");
    }
}
