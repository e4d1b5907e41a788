using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Reads the data type that an envoy's signature cache holds.
    /// </summary>
    public static class EnvoyDataTypeExtensions
    {
        /// <summary>
        /// Gets the data type held by the signature cache of an envoy (the service that provides its data type), without
        /// loading its definition.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The data type, or <see cref="ValriTor.Unset"/> when no service of the envoy provides one.</returns>
        public static ValriTor GetTypeFromSignatureCache(this Envoy envoy)
        {
            var provider = envoy.QueryService<IProvideDataType>().FirstOrDefault();
            return provider != null ? provider.DataType : ValriTor.Unset;
        }
    }
}
