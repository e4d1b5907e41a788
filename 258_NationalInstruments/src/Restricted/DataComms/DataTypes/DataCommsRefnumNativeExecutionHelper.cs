/*
 * Maps the TCP and UDP network connection refnum flavors of a native data type to the matching
 * TcpUdp refnum types. The helper is exported through MEF as a refnum helper.
 */
using System.ComponentModel.Composition;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using RefnumFlavor = NationalInstruments.NativeTarget.Runtime.NativeDataLibrary.RefnumFlavor;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    /// <summary>
    /// Implementation of <see cref="IRefnumNativeDataTypeToValriTorExecutionHelper"/> for
    /// determining the <see cref="ValriTor"/> of Data Comms Refnum <see cref="NativeDataType"/>.
    /// </summary>
    [Export(typeof(IRefnumNativeDataTypeToValriTorExecutionHelper))]
    public sealed class DataCommsRefnumNativeExecutionHelper : IRefnumNativeDataTypeToValriTorExecutionHelper
    {
        /// <inheritdoc/>
        public ValriTor GetValriTor(NativeDataType nativeDataType, IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor)
        {
            switch (nativeDataType.RefnumFlavor)
            {
                case RefnumFlavor.TcpNetConnRefnumKind:
                    return TcpUdp.TcpNetworkConnectionRefnum;
                case RefnumFlavor.UdpNetConnRefnumKind:
                    return TcpUdp.UdpNetworkConnectionRefnum;
            }
            // Any other flavor yields ValriTor.Unset rather than throwing. The collection of other
            // helpers is never consulted.
            return ValriTor.Unset;
        }
    }
}
