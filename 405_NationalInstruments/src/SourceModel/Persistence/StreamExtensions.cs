using System.IO;
using System.Xml;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Reading the XML of saved models.
    /// </summary>
    public static class StreamExtensions
    {
        /// <summary>
        /// Creates the XML reader of a stream, skipping whitespace and comments.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>The reader.</returns>
        public static XmlReader CreateReader(this Stream stream)
        {
            return XmlReader.Create(stream, new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true, IgnoreProcessingInstructions = true, CloseInput = false });
        }
    }
}
