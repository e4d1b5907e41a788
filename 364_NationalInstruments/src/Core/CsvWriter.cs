using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace NationalInstruments.Core
{
    /// <summary>
    /// Writer of CSV files.
    /// </summary>
    public class CsvWriter : Disposable, IEnumeratorWriter
    {
        const char EscapeChar = '"';
        const string LineBreak = "\r\n";
        StreamWriter _streamWriter;
        readonly string _separator;
        readonly char[] _specialCharacters;

        /// <summary>
        /// Creates a CsvWriter with the given <see cref="StreamWriter"/>.
        /// </summary>
        /// <param name="streamWriter">Used to write output.</param>
        public CsvWriter(StreamWriter streamWriter) : this(streamWriter, CsvConstants.DefaultSeparator)
        { }

        /// <summary>
        /// Creates a CsvWriter with the given <see cref="StreamWriter"/>, and <paramref name="separator"/>.
        /// </summary>
        /// <param name="streamWriter">Used to write output.</param>
        /// <param name="separator">Used to separate lines. If not specified, it is determined by the culture used by 
        ///    thread on invocation.</param>
        public CsvWriter(StreamWriter streamWriter, string separator)
        {
            Verifier.VerifyArgumentIsNotNull(streamWriter, nameof(streamWriter));
            Verifier.VerifyArgumentIsNotNullOrEmpty(separator, nameof(separator));

            _streamWriter = streamWriter;
            _separator = separator;
            // Any character of the separator, a quote, CR or LF forces quoting; a multi-character
            // separator adds each of its characters.
            _specialCharacters = $"{separator}{EscapeChar}{LineBreak}".ToCharArray();
        }

        /// <summary>
        /// Creates a CsvWriter with the given <see cref="Stream"/>.
        /// </summary>
        /// <param name="stream">Used to write output.</param>
        public CsvWriter(Stream stream) : this(new StreamWriter(stream), CsvConstants.DefaultSeparator)
        { }

        /// <summary>
        /// Creates a CsvWriter with the given <see cref="Stream"/>, and <paramref name="separator"/>.
        /// </summary>
        /// <param name="stream">Used to write output.</param>
        /// <param name="separator">Used to separate lines. If not specified, it is determined by the culture used by
        ///    thread on invocation.</param>
        public CsvWriter(Stream stream, string separator) : this(new StreamWriter(stream), separator)
        { }

        /// <summary>
        /// Flush buffer to underlying media.
        /// </summary>
        public void Flush()
        {
            _streamWriter.Flush();
        }

        /// <summary>
        /// Writes a row of elements displayed in a line in the CSV file. Separator
        /// is placed between each element as its written.
        /// </summary>
        /// <param name="elements">Elements to separate and join together to write to csv file.</param>
        public void WriteMultipleElementLine(IEnumerable<string> elements)
        {
            WriteMultipleElementLine(elements, false);
        }

        /// <summary>
        /// Writes a row of elements displayed in a line in the CSV file. Separator
        /// is placed between each element as its written.
        /// </summary>
        /// <param name="elements">Elements to separate and join together to write to csv file.</param>
        /// <param name="escapeIfNeeded">Indicates if data should be escaped or not.</param>
        public void WriteMultipleElementLine(IEnumerable<string> elements, bool escapeIfNeeded)
        {
            var escapedElements = escapeIfNeeded ? elements.Select(EscapeFieldIfNeeded) : elements;
            var line = string.Join(_separator, escapedElements);
            // A joined line is never escaped again, so with escapeIfNeeded false separators inside
            // elements split the field.
            WriteSingleElementLine(line, false);
        }

        private string EscapeFieldIfNeeded(string element)
        {
            // If the element does not contain any special characters, its safe to return the string as-is.
            if (element.IndexOfAny(_specialCharacters) == -1) return element;

            // Per RFC 4180, quotation marks must be escaped by preceding them
            // with an additional, matching quotation mark. Then, the entire
            // field must be surrounded by quotation marks.
            var escapedElement = element.Replace(EscapeChar.ToString(), string.Concat(EscapeChar, EscapeChar));
            return string.Concat(EscapeChar, escapedElement, EscapeChar);
        }

        /// <summary>
        /// Writes a single element as a line in the CSV file.
        /// </summary>
        /// <param name="element">Element to write to csv file.</param>
        public void WriteSingleElementLine(string element)
        {
           WriteSingleElementLine(element, false);
        }

        /// <summary>
        /// Writes a single element as a line in the CSV file.
        /// </summary>
        /// <param name="element">Element to write to csv file.</param>
        /// <param name="escapeIfNeeded">Indicates if data should be escaped or not.</param>
        public void WriteSingleElementLine(string element, bool escapeIfNeeded)
        {
            var escapedElement = escapeIfNeeded ? EscapeFieldIfNeeded(element) : element;
            // Lines always end in CRLF whatever the platform's newline.
            _streamWriter.Write(escapedElement + LineBreak);
        }

        protected override void DisposeManagedResources()
        {
            // Disposing the writer also disposes the underlying stream the StreamWriter owns.
            _streamWriter?.Dispose();
            _streamWriter = null;
            base.DisposeManagedResources();
        }
    }
}
