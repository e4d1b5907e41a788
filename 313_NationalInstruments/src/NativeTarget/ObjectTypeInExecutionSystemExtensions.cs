using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Extension methods for the ObjectTypeInExecutionSystem enum
    /// </summary>
    public static class ObjectTypeInExecutionSystemExtensions
    {
        /// <summary>
        /// The serialized size of a wire client object type in the execution system.
        /// </summary>
        public const int SerializedSize = 4;

        /// <summary>
        /// The static encoding of VI wire types.
        /// </summary>
        private static readonly byte[] VirtualInstrumentLinkObjTypeBytes = { (byte)'B', (byte)'S', (byte)'V', (byte)'I' };

        /// <summary>
        /// The static encoding of static VI "classes". 
        /// </summary>
        private static readonly byte[] ClassLinkObjTypeBytes = { (byte)'C', (byte)'L', (byte)'I', (byte)'B' };

        /// <summary>
        /// Converts to the runtime encoding of the ObjectTypeInExecutionSystem enum.
        /// </summary>
        /// <param name="type">
        /// The type needing conversion.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        /// <exception cref="ArgumentException">The override type is not recognized.</exception>
        public static byte[] ToRuntimeEngineEncoding(this ObjectTypeInExecutionSystem type)
        {
            // Each encoding is four bytes, matching SerializedSize.
            switch (type)
            {
                case ObjectTypeInExecutionSystem.VirtualInstrument:
                    // Callers must not modify the returned array. It is the shared static array
                    // that FromRuntimeEngineEncoding also compares against.
                    return VirtualInstrumentLinkObjTypeBytes;
                case ObjectTypeInExecutionSystem.Class:
                    return ClassLinkObjTypeBytes;
                default:
                    // Any other value throws, including an undefined integer cast to the enum.
                    throw new ArgumentException(
                        string.Format(CultureInfo.InvariantCulture, "Unrecognized RuntimeType \"{0}\"", type.ToString()));
            }
        }

        /// <summary>
        /// Converts from the runtime encoding of the ObjectTypeInExecutionSystem enum.
        /// </summary>
        /// <param name="serializedType">
        /// The byte serialized type information.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        /// <remarks>
        /// The incoming byte[] length must match the <see cref="SerializedSize"/> constant. Callers are expected to check
        /// the length constant when reading from an external entity (e.g. a disk format when utilizing streams.)
        /// </remarks>
        /// <exception cref="ArgumentException">The serialized type was not recognized.</exception>
        /// <exception cref="ArgumentNullException">
        /// When the incoming serialized type is null.
        /// </exception>
        public static ObjectTypeInExecutionSystem FromRuntimeEngineEncoding(byte[] serializedType)
        {
            // Null throws ArgumentNullException before any comparison.
            Verifier.VerifyArgumentIsNotNull(serializedType, nameof(serializedType));

            // Verify of contents
            if (VirtualInstrumentLinkObjTypeBytes.SequenceEqual(serializedType))
            {
                return ObjectTypeInExecutionSystem.VirtualInstrument;
            }

            // SequenceEqual also compares length, so an array of the wrong size never matches and
            // falls through to the throw.
            if (ClassLinkObjTypeBytes.SequenceEqual(serializedType))
            {
                return ObjectTypeInExecutionSystem.Class;
            }

            // Bytes are listed as decimal numbers, for example {1, 2, 3} gives "1,2,3".
            throw new ArgumentException(
                        string.Format(CultureInfo.InvariantCulture, "Unrecognized serialized RuntimeType \"{0}\"", string.Join(",", serializedType)));
        }
    }
}
