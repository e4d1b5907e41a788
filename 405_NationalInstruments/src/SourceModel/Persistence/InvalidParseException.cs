namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Thrown when parsed content is not of the form its parser requires.
    /// </summary>
    public class InvalidParseException : ModelParserException
    {
        /// <summary>
        /// Initializes a new exception with the standard message (341's serializers and mutations throw it so).
        /// </summary>
        public InvalidParseException()
        {
        }

        /// <summary>
        /// Initializes a new exception.
        /// </summary>
        /// <param name="message">What is wrong with the content.</param>
        public InvalidParseException(string message)
            : base(message)
        {
        }
    }
}
