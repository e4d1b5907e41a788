using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    /// <summary>
    /// Write a Debian-style control file to an output stream.
    /// </summary>
    public class DebianControlFileWriter : IAsyncDisposable, IDisposable
    {
        private const char KeyValueSeparator = ':';
        /// <summary>
        /// A blank line ends a control-file paragraph, so an empty line inside a value is written
        /// as a space and a dot instead.
        /// </summary>
        private const string EmptyLine = " .";
        private const string MultiLinePrefix = " ";
        /// <summary>
        /// Lines always end in CRLF on every platform, because only WriteAsync is used and never
        /// the writer's own line ending.
        /// </summary>
        private const string NewLine = "\r\n";

        private StreamWriter _sw;

        /// <summary>
        /// Constructs a new <see cref="DebianControlFileWriter"/> instance.
        /// </summary>
        /// <param name="stream"></param>
        public DebianControlFileWriter(Stream stream)
        {
            // leaveOpen keeps the caller's stream open after this writer is disposed. Disposing
            // still flushes buffered text into that stream.
            _sw = new StreamWriter(stream, leaveOpen: true);
        }

        /// <summary>
        /// Writes the specified attribute to the control file.
        /// </summary>
        /// <param name="attribute">The attribute name.</param>
        /// <param name="value">The attribute value.</param>
        public async Task WriteAttribute(string attribute, string value)
        {
            await _sw.WriteAsync(attribute);
            await _sw.WriteAsync(KeyValueSeparator);

            await _sw.WriteAsync(" ");

            await WriteAttributeValue(value);

            await _sw.WriteAsync(NewLine);
        }

        private async Task WriteAttributeValue(string values)
        {
            // Only '\n' splits the value, and a '\r' stays at the end of its piece. Example:
            // "a\n\nb" is written as "a", " .", " b" on three lines. A null value writes nothing
            // after "name: ".
            var split = values?.Split('\n');
            var firstValue = split?.FirstOrDefault();

            // The first line must contain a value directly following the '<name>: ' of the attribute.
            await _sw.WriteAsync(firstValue);

            var remainingValues = split?.Skip(1) ?? Enumerable.Empty<string>();

            foreach (var nextValue in remainingValues)
            {
                await _sw.WriteAsync(NewLine);

                // Otherwise the value is only considered a part of the attribute if the line begins with a single space.
                if (string.IsNullOrEmpty(nextValue))
                {
                    await _sw.WriteAsync(EmptyLine);
                }
                else
                {
                    await _sw.WriteAsync(MultiLinePrefix + nextValue);
                }
            }
        }

        /// <summary>
        /// Mark the end of a package.
        /// </summary>
        public async Task StartNewPackage()
        {
            // The blank line closes the current package's paragraph, so call this after each
            // package's attributes.
            await _sw.WriteAsync(NewLine);
        }

        #region Dispose Patterns
        /// <summary>
        /// Disposes of the <see cref="DebianControlFileWriter"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Asynchronously disposes of the <see cref="DebianControlFileWriter"/>.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            await DisposeAsyncCore();

            // The writer was already disposed asynchronously, so this call only clears the
            // reference.
            Dispose(disposing: false);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes of the writer.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _sw?.Dispose();
            }

            _sw = null;
        }

        /// <summary>
        /// Performs asynchronous dispose operation.
        /// </summary>
        protected virtual async ValueTask DisposeAsyncCore()
        {
            if (_sw != null)
            {
                await _sw.DisposeAsync();
            }

            _sw = null;
        }
        #endregion
    }
}
