using NationalInstruments.TextCode.Resources;
using System;
using NationalInstruments.Core;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// An Error class for the compiler.
    /// </summary>
    public class TextCodeParserError : IParserError
    {
        /// <summary>
        /// Constructor for the TextCodeParserError
        /// </summary>
        /// <param name="level">The error level (error, warning, or message).</param>
        /// <param name="errorMessage">The error message to be translated.</param>
        /// <param name="range">The position range of the error.</param>
        public TextCodeParserError(ErrorLevel level, string errorMessage, PositionRange range)
            : this(level, errorMessage, null, false, null, range)
        {
        }

        /// <summary>
        /// Constructor for the TextCodeParserError
        /// </summary>
        /// <param name="level">The error level (error, warning, or message).</param>
        /// <param name="errorMessage">The error message to be translated.</param>
        /// <param name="file">The file associated with the error.</param>
        /// <param name="range">The position range of the error.</param>
        public TextCodeParserError(ErrorLevel level, string errorMessage, string file, PositionRange range)
            : this(level, errorMessage, null,false, file, range)                            
        {
            
        }

        /// <summary>
        /// Constructor for the TextCodeParserError
        /// </summary>
        /// <param name="level">The error level (error, warning, or message).</param>
        /// <param name="textCodeParserErrorMessage">An instance of the ITextCodeParserErrorMessage created with one of the supplied Factory Methods.</param>
        /// <param name="range">The position range of the error.</param>
        public TextCodeParserError(ErrorLevel level, ITextCodeParserErrorMessage textCodeParserErrorMessage, PositionRange range)
            : this(level, string.Empty, textCodeParserErrorMessage, true, null, range)
        {

        }              

        /// <summary>
        /// Null message and file are turned into string.Empty, so consumers never see null in
        /// either property. Only the ITextCodeParserErrorMessage overload passes true for the
        /// translation flag; both string overloads pass false.
        /// </summary>
        private TextCodeParserError(ErrorLevel level, string errorMessage, ITextCodeParserErrorMessage textCodeParserErrorMessage, bool isErrorMessageTranslatedNeeded, string file, PositionRange range)
        {
            Level = level;
            // With the message-object overload, ErrorMessage is always empty and the text comes
            // from TextCodeParserErrorMessage.
            ErrorMessage = errorMessage ?? string.Empty;
            TextCodeParserErrorMessage = textCodeParserErrorMessage;
            IsErrorMessageTranslatedNeeded = isErrorMessageTranslatedNeeded;
            File = file ?? string.Empty;
            Range = range;
        }

        /// <summary>
        /// The error level (error, warning, or message).
        /// </summary>
        public ErrorLevel Level { get; protected set; }

        /// <summary>
        /// The Error Message.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The file associated with the error.
        /// </summary>
        public string File { get; protected set; }

        /// <summary>
        /// The <see cref="PositionRange" /> of the error.
        /// </summary>
        public PositionRange Range { get; protected set; }

        /// <summary>
        /// Text Code Parser Errors are translated by default even if they are created by directly setting the
        /// ErrorMessage (legacy mechanism). This allows a gradual transition to the ITextCodeParserErrorMessage
        /// mechanism.
        /// </summary>
        public bool IsErrorMessageTranslatedNeeded { get; set; }

        /// <summary>
        /// The error message which can replace the <see cref="ErrorMessage"/>. In addition to the error 
        /// string the message also keeps enough information to completely re-localize the error.
        /// </summary>
        public ITextCodeParserErrorMessage TextCodeParserErrorMessage { get; set; }
    }
}
