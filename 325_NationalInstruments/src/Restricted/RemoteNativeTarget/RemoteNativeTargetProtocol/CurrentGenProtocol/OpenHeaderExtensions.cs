/*
 * Writes an OpenHeader in exactly the field order and byte orders that the OpenHeader
 * deserializing constructor reads, and exposes that constructor as a reader extension, so both
 * directions share one 76-byte layout.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal static class OpenHeaderExtensions
    {
        /// <summary>
        /// Layout: five 4-byte fields, the password bytes, four more 4-byte fields, four single
        /// bytes and UiEnabled. With a 32-byte password that is 76 bytes, matching FlattenedSize.
        /// The verifier uses ByteOrder.Raw and every other multi-byte field is big-endian.
        /// </summary>
        public static void WriteOpenHeader(this IMessageSerializer serializer, OpenHeader header)
        {
            serializer.WriteUnsigned32(header.Verifier, ByteOrder.Raw);
            serializer.WriteUnsigned32(header.ProtocolVersion, ByteOrder.BigEndian);
            serializer.WriteUnsigned32(header.ApiVersion, ByteOrder.BigEndian);
            serializer.WriteUnsigned32((uint)header.TargetProcessor, ByteOrder.BigEndian);
            serializer.WriteUnsigned32(header.VICount, ByteOrder.BigEndian);
            serializer.WriteBytes(header.Password);
            serializer.WriteSigned32(header.AccessFlags, ByteOrder.BigEndian);
            serializer.WriteUnsigned32(header.SystemFlags, ByteOrder.BigEndian);
            serializer.WriteUnsigned32((uint)header.TargetOperatingSystem, ByteOrder.BigEndian);
            serializer.WriteUnsigned32((uint)header.LvLanguage, ByteOrder.BigEndian);
            serializer.WriteByte((byte)header.TargetFlags);
            serializer.WriteByte(header.Unused1);
            serializer.WriteByte(header.Unused2);
            serializer.WriteByte(header.Unused3);
            serializer.WriteUnsigned32(header.UiEnabled, ByteOrder.BigEndian);
        }

        public static OpenHeader ReadOpenHeader(this IMessageDeserializer deserializer)
        {
            return new OpenHeader(deserializer);
        }
    }
}
