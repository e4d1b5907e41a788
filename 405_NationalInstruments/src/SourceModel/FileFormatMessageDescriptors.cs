namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The messages about the format of a file.
    /// </summary>
    public static class FileFormatMessageDescriptors
    {
        /// <summary>Content of the file was not understood and was skipped.</summary>
        public static MessageDescriptor SkippedContent { get; } = new MessageDescriptor(nameof(SkippedContent), "Content of the file that is not understood was skipped.");

        /// <summary>A bounds value of the file was not understood (351's method-call terminals report it for their hotspots).</summary>
        public static MessageDescriptor MalformedBounds { get; } = new MessageDescriptor(nameof(MalformedBounds), "A bounds value of the file is not understood.");
    }
}
