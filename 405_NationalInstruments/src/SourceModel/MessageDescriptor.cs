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

        /// <summary>Gets the name of the string table that holds the message (the compiler's name for <see cref="Identifier"/>).</summary>
        public string ResourceDictionaryName => Identifier;

        /// <summary>Gets the message's key in that table (the compiler's name for <see cref="Text"/>).</summary>
        public string MessageKey => Text;

        /// <summary>Gets the descriptor of no message.</summary>
        public static MessageDescriptor Empty { get; } = new MessageDescriptor(string.Empty, string.Empty);

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is MessageDescriptor other && other.Identifier == Identifier && other.Text == Text;

        /// <inheritdoc />
        public override int GetHashCode() => ((Identifier?.GetHashCode() ?? 0) * 397) ^ (Text?.GetHashCode() ?? 0);

        /// <inheritdoc />
        public override string ToString() => Text;
    }
}
