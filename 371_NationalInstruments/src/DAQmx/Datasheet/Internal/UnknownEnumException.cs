namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    using System;

    /// <summary>
    /// Represents the error that occurs when Enum.Parse can't convert an unknown string.
    /// </summary>
    internal sealed class UnknownEnumException : DatasheetException
    {
        /// <summary>
        /// Initializes a new instance of the DAQmx.Datasheet.UnknownEnumException class.
        /// </summary>
        /// <param name="enumString">The string to identify an enum member from.</param>
        public UnknownEnumException(string enumString)
        {
            // Keeps the unconverted text so callers can report which value failed to parse.
            this.EnumName = enumString;
        }

        /// <summary>
        /// Initializes a new instance of the DAQmx.Datasheet.UnknownEnumException class
        /// with the string being converted.
        /// </summary>
        /// <param name="enumString">The string to identify an enum member from.</param>
        /// <param name="message">Custom message to display.</param>
        public UnknownEnumException(string enumString, string message)
        : base(message)
        {
            this.EnumName = enumString;
        }

        /// <summary>
        /// Gets the string being converted to an enum value.
        /// </summary>
        public string EnumName { get; }
    }
}
