/*
 * Reads an extended-precision value from a tag parser's raw bytes. It wraps the bytes in a memory
 * stream, reads them through the parser's compressed converter, and returns the result as a
 * double-based Number.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataValues;
using System.IO;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
    /// <summary>
    /// Static class that help implement special handling of Extended Precision types
    /// </summary>
    public static class TagParserExtensions
    {
        /// <summary>
        /// Returns an extended precision value
        /// </summary>
        public static Number GetExtended(this ITagParser tagParser, IMessageLog errorLog)
        {
            using (var valueStream = new MemoryStream(tagParser.GetRawData()))
            {
                // The reader gets a null string encoding, so it is used here only for numeric
                // reads.
                using (EndianBinaryReader valueReader = tagParser.Host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(valueStream, tagParser.CompressedBitConverter, null))
                {
                    ExtendedType xDBL = new ExtendedType();
                    object valueObj = ValueUnflattener.UnflattenValueOfType(xDBL, valueReader, null, tagParser.Host, errorLog, tagParser.Version);

                    // The unflattened object is unboxed straight to double, so precision beyond
                    // double is lost, and a different boxed type would throw InvalidCastException.
                    double value = (double)(valueObj);
                    return Number.Create(value);
                }
            }
        }
    }
}
