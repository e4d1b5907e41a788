/*
 * Reads the stored value of an index-array heap object. It takes the array's element type and
 * unflattens a single value of that type from the heap parser's raw data, then returns it wrapped
 * in a ClassicValue. The class is exported under a contract name as a shared ISpecialParser.
 */
using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    [Export("DDOOrDCOValueTypeParserIndexArray", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class DDOOrDCOValueTypeParserIndexArray : DDOOrDCOValueTypeParser
    {
        public override object Parse(object data, ITagParser heapParser)
        {
            var indexArray = (IndexArray)data;
            var arrayType = (ArrayType)indexArray.Type;
            var elementType = arrayType.ElementType;

            byte[] rawData = heapParser.GetRawData();

            using (var stream = new MemoryStream(rawData))
            {
                // The reader uses the heap parser's bit converter and the inherited string
                // encoding. The stream and the reader are disposed once parsing ends.
                using (EndianBinaryReader reader = heapParser.Host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(stream, heapParser.CompressedBitConverter, StringEncoding))
                {
                    object value = ValueUnflattener.UnflattenValueOfType(elementType, reader, null, heapParser.Host, ErrorLog, heapParser.Version);
                    return new ClassicValue(value);
                }
            }
        }
    }
}
