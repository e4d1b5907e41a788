namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    using NationalInstruments.Core;
    using NationalInstruments.TextCode.Text;

    /// <summary>
    /// This class is a wrapper around <see cref="TextCodeParserError" /> so as to provide C-Code specific behaviors.
    /// </summary>
    public class CCodeParserError : TextCodeParserError
    {
        /// <summary>
        /// New line plus four spaces, so every note sits indented on its own line under the
        /// message. AppendNote and BuildChildErrorMessages both use it, so collapsed child notes
        /// line up with appended ones.
        /// </summary>
        private static string _noteSeparator = Environment.NewLine + "    ";

        /// <summary>
        /// Gets the primary error. If this error is primary, the primary is expected to be null.
        /// </summary>
        public CCodeParserError PrimaryError { get; private set; }

        /// <summary>
        /// Gets the child errors.
        /// </summary>
        public IEnumerable<CCodeParserError> ChildErrors { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is the primary error.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is the primary error; otherwise, <c>false</c>.
        /// </value>
        public bool IsPrimary
        {
            get { return PrimaryError == null; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CCodeParserError" /> class.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="range">The range of the error.</param>
        public CCodeParserError(ErrorLevel level, string errorMessage, PositionRange range)
            : this(level, errorMessage, range, null, null, new CCodeParserError[0])
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CCodeParserError"/> class.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="range">The range of the error.</param>
        /// <param name="childErrors">A list of error messages that make up this complex error.</param>
        public CCodeParserError(ErrorLevel level, string errorMessage, PositionRange range, CCodeParserError[] childErrors)
            : this(level, errorMessage, range, null, null, childErrors)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CCodeParserError"/> class.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="range">The range of the error.</param>
        /// <param name="file">The file indicating the source of the error.</param>
        public CCodeParserError(ErrorLevel level, string errorMessage, PositionRange range, string file)
            : this(level, errorMessage, range, file, null, new CCodeParserError[0])
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CCodeParserError"/> class.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="range">The range of the error.</param>
        /// <param name="file">The file indicating the source of the error.</param>
        /// <param name="childErrors">A list of error messages that make up this complex error.</param>
        public CCodeParserError(ErrorLevel level, string errorMessage, PositionRange range, string file, CCodeParserError[] childErrors)
            : this(level, errorMessage, range, file, null, childErrors)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CCodeParserError"/> class.
        /// </summary>
        /// <param name="level">The parer error level.</param>
        /// <param name="errorMessage">The parser error message.</param>
        /// <param name="range">The range.</param>
        /// <param name="primary">The primary error.</param>
        public CCodeParserError(ErrorLevel level, string errorMessage, PositionRange range, CCodeParserError primary)
            : this(level, errorMessage, range, null, primary, new CCodeParserError[0])
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CCodeParserError"/> class.
        /// </summary>
        /// <param name="level">The parer error level.</param>
        /// <param name="errorMessage">The parser error message.</param>
        /// <param name="range">The range.</param>
        /// <param name="primary">The primary error.</param>
        /// <param name="childErrors">A list of error messages that make up this complex error.</param>
        public CCodeParserError(ErrorLevel level, string errorMessage, PositionRange range, CCodeParserError primary, CCodeParserError[] childErrors)
            : this(level, errorMessage, range, null, primary, childErrors)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CCodeParserError"/> class.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="range">The range of the error.</param>
        /// <param name="file">The file indicating the source of the error.</param>
        /// <param name="primary">The primary error, if any. If this is the primary error, specify null.</param>
        /// <param name="childErrors">A list of error messages that make up this complex error.</param>
        public CCodeParserError(ErrorLevel level, string errorMessage, PositionRange range, string file, CCodeParserError primary, CCodeParserError[] childErrors)
            : base(level, errorMessage, file, range)
        {
            // Primary status is fixed here. Listing this error as another error's child does not
            // change it.
            PrimaryError = primary;
            // Stored as given. The shorter constructors pass an empty array because
            // BuildChildErrorMessages enumerates this with no null check.
            ChildErrors = childErrors;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Format is "file: level: message", and the "file: " part is left out when File is
            // null.
            StringBuilder message = new StringBuilder();
            if (File != null)
            {
                message.Append(File);
                message.Append(": ");
            }

            message.Append(Level.ToString());
            message.Append(": ");
            message.Append(ErrorMessage);

            return message.ToString();
        }

        /// <summary>
        /// Appends a note that will display under the error.
        /// </summary>
        /// <param name="note">The note to add.</param>
        public void AppendNote(string note)
        {
            // Mutates this instance's message in place. Every holder of this error sees the
            // appended note.
            ErrorMessage += _noteSeparator + note;
        }

        /// <summary>
        /// Builds the child error messages for notes.
        /// </summary>
        /// <returns>The formatted child error messages.</returns>
        public string BuildChildErrorMessages()
        {
            string childErrorMessages = string.Empty;
            foreach (CCodeParserError error in ChildErrors)
            {
                // Only primary children are shown. A child built with a primary error contributes
                // nothing, even if it has children of its own.
                if (error.IsPrimary)
                {
                    string errorMessage = error.Range.IsInvalid
                        ? error.ErrorMessage
                        : string.Format(CultureInfo.CurrentCulture, "({0}, {1}) {2}", error.Range.StartDisplayLine, error.Range.StartDisplayColumn, error.ErrorMessage);

                    childErrorMessages += string.IsNullOrEmpty(childErrorMessages) ? errorMessage : _noteSeparator + errorMessage;

                    // Nested children are flattened depth-first at the same indentation, each
                    // parent before its own children. Non-primary children are skipped along with
                    // everything below them.
                    string nestedChildErrors = error.BuildChildErrorMessages();
                    if (!string.IsNullOrEmpty(nestedChildErrors))
                    {
                        childErrorMessages += _noteSeparator + nestedChildErrors;
                    }
                }
            }

            return childErrorMessages;
        }

        /// <summary>
        /// Standardizes the error message formatting.
        /// </summary>
        /// <param name="message">The C Code LLVM error message.</param>
        /// <returns>A modified error message.</returns>
        public static string StandardizeErrorMessageFormatting(string message)
        {
            // message must be non-null and non-empty. Both the indexer here and Last() below throw
            // on an empty string.
            char firstCharUpper = char.ToUpper(message[0], CultureInfo.CurrentCulture);

            // Period and colon are accepted terminals.
            char lastChar = message.Last();
            bool needsTerminal = lastChar != '.' && lastChar != ':';
            // A new string is built only when the first letter or the terminal must change;
            // otherwise the same instance is returned. Example: "expected ';' after expression"
            // becomes "Expected ';' after expression.", while "Note:" is returned unchanged.
            if (firstCharUpper != message[0] || needsTerminal)
            {
                StringBuilder builder = new StringBuilder(message);
                builder[0] = firstCharUpper;
                if (needsTerminal)
                {
                    builder.Append('.');
                }

                message = builder.ToString();
            }

            return message;
        }

        /// <summary>
        /// Transforms the errors for display.
        /// </summary>
        /// <param name="errors">The errors.</param>
        /// <param name="collapseInfoMessages">if set to <c>true</c> [collapse info messages].</param>
        /// <returns>The formatted errors for UI display.</returns>
        public static IEnumerable<IParserError> TransformErrorsForDisplay(IEnumerable<IParserError> errors, bool collapseInfoMessages)
        {
            List<IParserError> transformedErrors = new List<IParserError>();
            foreach (IParserError error in errors)
            {
                CCodeParserError casted = error as CCodeParserError;
                if (casted == null)
                {
                    transformedErrors.Add(error);
                    continue;
                }

                // Non-primary CCodeParserErrors are dropped from the output whatever
                // collapseInfoMessages is. Errors of other types pass through untouched.
                if (casted.IsPrimary)
                {
                    if (collapseInfoMessages)
                    {
                        string children = casted.BuildChildErrorMessages();

                        // Apparently the innards are private and we need this extra level of indirection to copy what we
                        // need into a new parsererror.
                        if (!string.IsNullOrEmpty(children))
                        {
                            // A copy gets the note so the input error's message is never changed.
                            // Transforming the same errors again therefore does not stack notes.
                            // The copy carries level, message, range and file, but no primary
                            // error and no children.
                            var newCCodeParserError = new CCodeParserError(casted.Level, casted.ErrorMessage, casted.Range, casted.File);
                            newCCodeParserError.AppendNote(children);
                            casted = newCCodeParserError;
                        }
                    }

                    transformedErrors.Add(casted);
                }
            }

            // List.Sort is not stable, so the comparer's tie-breaks are what give a repeatable
            // order. The result is a new list and the input sequence is left as it was.
            transformedErrors.Sort(CompareParserErrors);
            return transformedErrors;
        }

        /// <summary>
        /// Compares the parser errors on start position, end position, error level, and error message.
        /// </summary>
        /// <param name="x">The first error.</param>
        /// <param name="y">The second error.</param>
        /// <returns>Returns &lt; 0 if x is less than y, or returns &gt; 0 if y is less than x, and returns 0 if the two errors are equal.</returns>
        /// <remarks>The purpose of this method is to provide a consistent order for the errors. Two errors should never be considered equal
        /// unless the details of the errors themselves are identical.</remarks>
        private static int CompareParserErrors(IParserError x, IParserError y)
        {
            // Order is start position, then end position, then level, then message compared
            // case-insensitively in the current culture. File is not compared, so errors that
            // differ only by file, or only by message case, compare as equal.
            int result;

            // compare start position
            result = x.Range.Start.CompareTo(y.Range.Start);
            if (result != 0)
            {
                return result;
            }

            // compare end position
            result = x.Range.End.CompareTo(y.Range.End);
            if (result != 0)
            {
                return result;
            }

            // compare error level
            result = x.Level.CompareTo(y.Level);
            if (result == 0)
            {
                return string.Compare(x.ErrorMessage, y.ErrorMessage, StringComparison.CurrentCultureIgnoreCase);
            }

            return result;
        }
    }
}
