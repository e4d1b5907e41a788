using System;
using System.Xml.Linq;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// Base class for different port configurations that can be created on a bank. These classes are used to create child MXI connectors.
    /// </summary>
    public abstract class MxiConnectorConfigData
    {
        /// <summary>
        /// The name of a port that can be created using this configuration.
        /// </summary>
        public XName ConnectorName { get; }

        /// <summary>
        /// The display name of a port that can be created using this configuration.
        /// </summary>
        public String Name { get; }

        /// <summary>
        /// Initializes the configuration from the given names.
        /// </summary>
        /// <param name="connectorName">The name of the port.</param>
        /// <param name="name">The display name of the port.</param>
        protected MxiConnectorConfigData(XName connectorName, String name)
        {
            // Both values are stored exactly as passed, with no null or empty checks.
            ConnectorName = connectorName;
            Name = name;
        }
    }
}
