using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using System.Collections.Generic;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Interface for an object that is able to produce an <see cref="ValriTor"/> given a <see cref="NativeDataType"/>
    /// and a list of other <see cref="IRefnumNativeDataTypeToValriTorExecutionHelper"/>.
    /// This interface is required to be implemented by each different type of <see cref="NativeRefnum"/>.
    /// </summary>
    [ConsumedByApplication]
    public interface IRefnumNativeDataTypeToValriTorExecutionHelper
    {
        /// <summary>
        /// Gets an <see cref="ValriTor"/> that represents the specified <see cref="NativeDataType"/>.
        /// </summary>
        /// <param name="nativeDataType">Data type that needs to be converted.</param>
        /// <param name="refnumHelpersForNativeDataTypeToValriTor">Refnum helpers to use for the conversion.</param>
        /// <returns>Converted ValriTor.</returns>
        ValriTor GetValriTor(NativeDataType nativeDataType, IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor);
    }
}
