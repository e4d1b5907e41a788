/*
 * Configuration data for an upstream MXI connector; the constructor without a name uses
 * "Upstream".
 */
using System.Xml.Linq;

namespace NationalInstruments.Mxi.SystemModel
{
    public class UpstreamMxiConnectorConfigData : MxiConnectorConfigData
    {
        private const string DefaultName = "Upstream";

        public UpstreamMxiConnectorConfigData(XName connectorName, string name) : base(connectorName, name) { }

        public UpstreamMxiConnectorConfigData(XName connectorName) : this(connectorName, DefaultName) { }
    }
}
