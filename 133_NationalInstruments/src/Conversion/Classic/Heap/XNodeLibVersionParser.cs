using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Parser for the lib version stored in the node
    /// </summary>
    [Export("XnodeLibVersionParser", typeof(ISpecialParser))]
    [ClassicSource("//labview/branches/2013/dev/source/linker/XNodeToVILinkRef.cpp#3", Symbol = "XNodeLibVersionParser")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class XNodeLibVersionParser : ISpecialParser
    {
        /// <summary>
        /// Gets or sets the error log.
        /// </summary>
        /// <value>The error log.</value>
        public IMessageLog ErrorLog { get; set; }

        /// <summary>
        /// Gets or sets the string encoding.
        /// </summary>
        /// <value>The string encoding.</value>
        public System.Text.Encoding StringEncoding { get; set; }

        /// <summary>
        /// Parses the data and returns the lib version
        /// </summary>
        /// <param name="data">The data to parse (not used)</param>
        /// <param name="heapParser">The heap parser which contains the data to parse.</param>
        /// <returns>The version read from the data</returns>
        public object Parse(object data, ITagParser heapParser)
        {
            // The raw tag bytes are read directly; the data argument is ignored.
            using (var stream = new MemoryStream(heapParser.GetRawData()))
            {
                // The version is always read as uncompressed big-endian, independent of the heap
                // parser's own bit converter, so this reader does not follow
                // heapParser.CompressedBitConverter.
                var compressedBitConverter =
                    heapParser.Host.GetSharedExportedValue<UncompressedBitConverterFactory>().CreateInstance(
                        heapParser.Host.GetSharedExportedValue<FromBigEndian>());
                // The reader is not disposed here; only the stream is, at the end of the using
                // block.
                var reader = heapParser.Host.GetSharedExportedValue<EndianBinaryReaderFactory>()
                    .CreateInstance(stream, compressedBitConverter, StringEncoding);
                return reader.ReadVersion();
            }
        }
    }

    /// <summary>
    /// Exports the parser for XNode State data. The state data is a
    /// flattened value of the XNode's state type.
    /// </summary>
    [Export("XnodeStateData", typeof(ISpecialParser))]
    [ClassicSource("//labview/branches/2013/dev/source/linker/XNodeToVILinkRef.cpp#3", Symbol = "XNodeStateData")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class XNodeStateData : ISpecialParser
    {
        /// <summary>
        /// Gets or sets the error log.
        /// </summary>
        /// <value>The error log.</value>
        public IMessageLog ErrorLog { get; set; }

        /// <summary>
        /// Gets or sets the string encoding.
        /// </summary>
        /// <value>The string encoding.</value>
        public System.Text.Encoding StringEncoding { get; set; }

        /// <summary>
        /// Parses the data and returns the unflattened state value
        /// </summary>
        /// <param name="data">The xnode data containing the state type of the state data.</param>
        /// <param name="heapParser">The heap parser which contains the data to parse.</param>
        /// <returns>The unflattened state value</returns>
        public object Parse(object data, ITagParser heapParser)
        {
            // The data argument must be an XNode, because its StateType decides how the flattened
            // bytes are read; any other object throws InvalidCastException.
            var xnode = (XNode) data;
            // The stream and the reader are both disposed when the block ends, so the returned
            // value must not depend on either one staying open.
            using (var stream = new MemoryStream(heapParser.GetRawData()))
            using (var stateReader = heapParser.Host.GetSharedExportedValue<EndianBinaryReaderFactory>()
                .CreateInstance(stream, heapParser.CompressedBitConverter, StringEncoding))
            {
                // The heap parser's own bit converter and version are passed along, so the state
                // is read with the same byte order and version rules as the surrounding heap.
                return ValueUnflattener.UnflattenValueOfType(xnode.StateType, stateReader, null, heapParser.Host,
                    ErrorLog, heapParser.Version);
            }
        }
    }
}
