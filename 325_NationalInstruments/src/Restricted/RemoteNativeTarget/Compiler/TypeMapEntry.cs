using System;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Represents a TypeMapEntry.
    /// </summary>
    internal class TypeMapEntry
    {
        /// <summary>
        /// Gets the native data type of the entry.
        /// </summary>
        public NativeDataType NativeType { get; private set; }

        /// <summary>
        /// One native context is created for the process and shared by every entry that gets
        /// unflattened.
        /// </summary>
        private static NativeLVContext _context = NativeRuntimeExecutionLibraryRestricted.AllocateLVContext(System.Guid.NewGuid().ToString());

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeMapEntry"/> class.
        /// </summary>
        /// <param name="message">Represents the message serializer.</param>
        public TypeMapEntry(IMessageDeserializer message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            var dataTypeBinarySize = message.ReadSigned32(ByteOrder.BigEndian);
            // A size of zero or less leaves NativeType null and reads no type bytes.
            if (dataTypeBinarySize > 0)
            {
                // A declared size larger than the bytes left is rejected before the buffer is
                // allocated.
                if (dataTypeBinarySize > message.UnreadData)
                {
                    throw new InvalidParseException("Bad data type size");
                }
                var buffer = new byte[dataTypeBinarySize];
                message.ReadBytes(buffer, 0, dataTypeBinarySize);

                // NativeExecutionLibraryRestricted has the UnflattenNativeDataType function.
                NativeType = NativeExecutionLibraryRestricted.UnflattenNativeDataType(_context,
                    buffer);
            }
        }
    }
}
