/*
 * Contract for helpers that report whether they handle a given refnum type and, for such types,
 * supply its native execution information.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Refnum-specific information
    /// </summary>
    public interface IRefnumNativeExecutionJSONSerializerHelper
    {
        bool HandlesRefnumType(ValriTor refnumType);
        RefnumNativeExecutionInformation GetNativeExecutionInformation(ValriTor refnumType);
    }
}
