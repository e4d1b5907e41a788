using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Linq;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// A connection facilitator endpoint that is backed by a reconfigurable MXI connector.
    /// </summary>
    internal class ReconfigurableMxiConnectionFacilitatorEndpoint : ConnectionFacilitatorEndpoint
    {
        /// <summary>
        /// Creates an instance of <see cref="ReconfigurableMxiConnectionFacilitatorEndpoint"/>.
        /// </summary>
        /// <param name="connectorPort">Port to create an endpoint out of.</param>
        public ReconfigurableMxiConnectionFacilitatorEndpoint(IPort connectorPort) : base(connectorPort)
        {
            // Expects the port under a connector under a bank under a device; a shallower tree
            // throws here.
            var connector = connectorPort.Parent;
            var bank = connector.Parent;

            // Matches the configurator by reference equality with the bank element.
            Configurator = MxiDeviceConnectorConfigurator.GetFor(bank.Parent).BankConfigurators.FirstOrDefault(configurator => configurator.BankContent == bank);

            // Only asserts; a null configurator still throws on StartIndex below.
            Log.Assert(0xAC82078Du, Configurator != null, "Port should be on a bank with a configurator.");

            var direction = connector.GetValue(Symbols.ConnectorDirection);
            var linkWidth = connector.GetValue(MxiSymbols.AvailableLinkWidth);
            var linkOffset = connector.GetValue(MxiSymbols.LinkOffset);

            // Bank width and start index let the configuration place the connector's lanes within
            // the device.
            var bankLinkWidth = bank.GetValue(MxiSymbols.AvailableLinkWidth);
            var bankStartIndex = Configurator.StartIndex;

            Configuration = new ConnectorConfiguration(direction, linkWidth, linkOffset, bankLinkWidth, bankStartIndex);
        }

        /// <summary>
        /// Creates an instance of <see cref="ReconfigurableMxiConnectionFacilitatorEndpoint"/>.
        /// </summary>
        /// <param name="configurator">Configurator the port will be created in.</param>
        /// <param name="configuration">Configuration to specify for the port.</param>
        public ReconfigurableMxiConnectionFacilitatorEndpoint(MxiBankConfigurator configurator, ConnectorConfiguration configuration)
            : base(GetKindInfo(configurator), "MXIe Cable")
        {
            // Endpoint for a connector not yet created; CreateConnectorPort builds it from this
            // configuration.
            Configuration = configuration;
            Configurator = configurator;
        }

        private static KindInfo GetKindInfo(MxiBankConfigurator configurator)
        {
            // Reconfigurable endpoints are always of the Sff8644 kind.
            return configurator.BankContent.Curator.GetKind<Sff8644ConnectorPortKind>();
        }

        /// <summary>
        /// Gets the connector configuration for the backing port.
        /// </summary>
        public ConnectorConfiguration Configuration { get; }

        /// <summary>
        /// Gets the configurator used when creating the backing port.
        /// </summary>
        MxiBankConfigurator Configurator { get; }

        /// <summary>
        /// Tests whether or not this endpoint can connect to another endpoint.
        /// </summary>
        /// <param name="other">Endpoint to test connecting to.</param>
        public override bool CanConnect(ConnectionFacilitatorEndpoint other)
        {
            // Only reconfigurable endpoints pair; any other endpoint type returns false.
            if (other is ReconfigurableMxiConnectionFacilitatorEndpoint otherReconfigurablePort)
            {
                // Cabling requires different devices, opposite directions and equal widths, e.g.
                // an x4 upstream to an x4 downstream.
                bool haveSameParentDevice = otherReconfigurablePort.Configurator.BankContent.Parent == Configurator.BankContent.Parent;
                bool willBeOppositeDirection = otherReconfigurablePort.Configuration.Direction != Configuration.Direction;
                bool haveSameWidth = otherReconfigurablePort.Configuration.Width == Configuration.Width;
                if (!haveSameParentDevice && willBeOppositeDirection && haveSameWidth)
                {
                    // The other side must already hold a matching connector or have room to create
                    // one.
                    return otherReconfigurablePort.Configurator.HasConnector(otherReconfigurablePort.Configuration) ||
                           otherReconfigurablePort.Configurator.CanCreateConnector(otherReconfigurablePort.Configuration);
                }
            }
            return false;
        }

        /// <summary>
        /// Creates a port to back this endpoint.
        /// </summary>
        protected override IPort CreateConnectorPort()
        {
            var connector = Configurator.CreateConnector(Configuration);
            // Returns null if the created connector has no ports.
            return connector.Ports.FirstOrDefault();
        }
    }
}
