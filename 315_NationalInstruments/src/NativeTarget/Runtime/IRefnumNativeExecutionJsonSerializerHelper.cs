using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Defines the behavior required to support native serialization of a refnum runtime type via native execution.
    /// </summary>
    [ConsumedByApplication]
    public interface IRefnumNativeExecutionJsonSerializerHelper
    {
        /// <summary>
        /// Determines whether this native serializer handles the given managed refnum type.
        /// </summary>
        /// <param name="refnumType">The managed DataTypeRepresentation of the refnum type to check.</param>
        /// <returns><c>true</c> if the serializer handles the specified type; <c>false</c> otherwise.</returns>
        bool HandlesRefnumType(ValriTor refnumType);

        /// <summary>
        /// Gets the native execution information required to serialize the given managed refnum type.
        /// </summary>
        /// <param name="refnumType">The managed DataTypeRepresentation of the refnum type to serialize.</param>
        /// <returns>The native execution information required to serialize the given managed refnum type.</returns>
        RefnumNativeExecutionInformation GetNativeExecutionInformation(ValriTor refnumType);
    }
}
