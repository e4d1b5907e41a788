using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.DataComms.DataTypes;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// The conversion engine asks the refnum converters the part exports for an older TCP or UDP connection refnum: the one
    /// that takes its type name gives the newer connection type.
    /// </summary>
    public class RefnumConversionTests
    {
        [Fact]
        public void AnOlderTcpOrUdpConnectionRefnumConvertsToTheNewerConnectionType()
        {
            var host = CompositionHost.InitializeNew(new AggregateCatalog(new AssemblyCatalog(typeof(TcpUdp).Assembly), new TypeCatalog(typeof(CompositionHost))));
            var converters = host.GetExports<IRefnumConverter>().Select(export => export.Value).ToList();

            var tcp = Assert.Single(converters, converter => converter.SupportsRefnumType(null, "TcpNetworkConnectionRefnum"));
            Assert.Equal(TcpUdp.TcpNetworkConnectionRefnum, tcp.ConvertRefnumTypeAsync(null, null, null).Result.ConvertedType);
            var udp = Assert.Single(converters, converter => converter.SupportsRefnumType(null, "UdpNetworkConnectionRefnum"));
            Assert.Equal(TcpUdp.UdpNetworkConnectionRefnum, udp.ConvertRefnumTypeAsync(null, null, null).Result.ConvertedType);
        }
    }
}
