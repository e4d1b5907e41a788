/*
 * Converts refnum types whose type name is UdpNetworkConnectionRefnum to the DataComms UDP
 * connection refnum type, keeping values as they are.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic;
using static NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp;
using NationalInstruments.Conversion.Classic.Converters;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
    /// <summary>
    /// Exported through MEF as a single shared instance.
    /// </summary>
    [Export(typeof(IRefnumConverter))]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    class UdpRefnumConverter : IRefnumConverter
    {
        /// <summary>
        /// Every refnum type passed in gives the same UDP connection type, and the error log is not
        /// consulted.
        /// </summary>
        public Task<TypeConversionResult> ConvertRefnumTypeAsync(RefnumType refnumType, ITypeConverter typeConverter, IMessageLog errorLog)
        {
            return Task.FromResult(new TypeConversionResult(UdpNetworkConnectionRefnum));
        }

        /// <summary>
        /// Only the type name decides support, and the class name is ignored.
        /// </summary>
        public bool SupportsRefnumType(string className, string typeName)
        {
            return typeName == "UdpNetworkConnectionRefnum";
        }

        /// <summary>
        /// Refnum values pass through unchanged.
        /// </summary>
        public object ConvertRefnumValue(ValueConversionContext context, object value)
        {
            return value;
        }

    }
}
