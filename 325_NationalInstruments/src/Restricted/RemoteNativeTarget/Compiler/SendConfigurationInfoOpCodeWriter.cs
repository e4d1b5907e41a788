/*
 * Serializes a send-configuration-info request: the opcode goes into the header, and the tail
 * holds a fixed 44-byte frame around the flattened target runtime configuration properties. The
 * properties are sized first, since AllocateTail needs the whole tail length. They are then
 * written in the same order they were summed.
 */
using System;
using System.Linq;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class SendConfigurationInfoOpCodeWriter : IOpCodeBasedMessageWriter
    {
        private readonly SendConfigurationInfoOp _method;
        public SendConfigurationInfoOpCodeWriter(SendConfigurationInfoOp method)
        {
            _method = method;
        }

        public uint MessageLength
        {
            get { throw new NotImplementedException("OpCode based builders do not know their message length"); }
        }

        public void WriteMessage(IMessageSerializer serializer)
        {
            throw new NotImplementedException("OpCode based builders cannot serialize themselves");
        }

        public void WriteMessageToHeader(IWritableMessageHeader headerWriter)
        {
            headerWriter.OpCode = _method.OpCode;
            var items = _method.TargetRuntimeConfiguration.Properties.ToArray();
            var propertyItemListSize = CalculatePropertyItemListSize(items);
            // The fixed part is eleven four-byte fields, four before the property items and seven
            // after, so 11 × 4 = 44. For example, two properties of 12 and 20 bytes give a tail of
            // 76.
            var copyingSerializer =
                headerWriter.AllocateTail(44 // TargetRuntimeConfigurationBuffer size.
                                            + propertyItemListSize); // "Properties" data size.

            // Every field in the tail is written big-endian, including the trailing one marked as
            // little endian.
            copyingSerializer.WriteSigned32(1, ByteOrder.BigEndian);
            copyingSerializer.WriteUnsigned32(1, ByteOrder.BigEndian); // "DocumentTag"
            // The item count comes from the same array that is sized and flattened, so the count,
            // the size and the written bytes agree.
            copyingSerializer.WriteSigned32(items.Length, ByteOrder.BigEndian);
            copyingSerializer.WriteUnsigned32(propertyItemListSize, ByteOrder.BigEndian);
            FlattenPropertyItems(copyingSerializer, ByteOrder.BigEndian, items);
            copyingSerializer.WriteUnsigned32(sizeof(int), ByteOrder.BigEndian); // Size of "Encoding"
            copyingSerializer.WriteSigned32(0, ByteOrder.BigEndian); // "AppendText" is always false
            // Just hard-code Simple PPL wire types and endianness
            copyingSerializer.WriteUnsigned32(sizeof(int), ByteOrder.BigEndian); // Size of "Encoding"
            copyingSerializer.WriteSigned32(0, ByteOrder.BigEndian); // Simple PPL Wire Types
            copyingSerializer.WriteUnsigned32(1, ByteOrder.BigEndian);
            copyingSerializer.WriteUnsigned32(sizeof(int), ByteOrder.BigEndian); // Size of "Encoding"
            copyingSerializer.WriteSigned32(0, ByteOrder.BigEndian); // Little endian

        }

        /// <summary>
        /// An empty property list sums to zero, leaving a 44-byte tail.
        /// </summary>
        private static uint CalculatePropertyItemListSize(TargetRuntimeConfigurationProperty[] properties)
        {
            return (uint)properties.Sum(property =>
                property.CalculateFlattenedSizeForCurrentGenProtocol());
        }

        private static void FlattenPropertyItems(IMessageSerializer serializer, 
            ByteOrder byteOrder, TargetRuntimeConfigurationProperty[] properties)
        {
            foreach (var property in properties)
            {
                // Each property writes itself at the serializer's current position, so the items
                // land back to back in array order.
                property.FlattenInCurrentGenProtocolFormat(serializer, byteOrder);
            }
        }
    }
}
