namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Describes a kind of message: its identifier and its text.
    /// </summary>
    public class MessageDescriptor
    {
        /// <summary>
        /// Initializes a new descriptor.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="text">The text.</param>
        public MessageDescriptor(string identifier, string text)
        {
            Identifier = identifier;
            Text = text;
        }

        /// <summary>Gets the identifier.</summary>
        public string Identifier { get; }

        /// <summary>Gets the text.</summary>
        public string Text { get; }

        /// <inheritdoc />
        public override string ToString() => Text;
    }
}
