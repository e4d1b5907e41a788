using System;
using System.Collections.Generic;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// Configuration for one reconfigurable bank: its lane width and which connector directions it
    /// may host.
    /// </summary>
    public class ReconfigurableMxiBankConfigurationData : MxiConnectorConfigData
    {
        /// <summary>
        /// Gets the size of the bank links in available lanes.
        /// </summary>
        public int AvailableLinkWidth { get; }

        /// <summary>
        /// Gets whether or not the bank supports upstream configurations.
        /// </summary>
        public bool SupportsUpstreamConfiguration { get; }

        /// <summary>
        /// Gets whether or not the bank supports downstream configurations.
        /// </summary>
        public bool SupportsDownstreamConfiguration { get; }

        /// <summary>
        /// Creates a default bank configuration, with a 4-lane link width.
        /// </summary>
        /// <param name="bankNumber">Number of the bank mapped to, <b>0</b> based.</param>
        /// <param name="supportsUpstreamConfiguration">Whether or not the bank supports <see cref="ConnectorDirection.Upstream"/>.</param>
        public ReconfigurableMxiBankConfigurationData(int bankNumber, bool supportsUpstreamConfiguration) : this(bankNumber, availableLinkWidth: 4, supportsUpstreamConfiguration: supportsUpstreamConfiguration, supportsDownstreamConfiguration: true) { }

        /// <summary>
        /// Creates a bank configuration with an available link width.
        /// </summary>
        /// <param name="bankNumber">Number of the bank mapped to, <b>0</b> based.</param>
        /// <param name="availableLinkWidth">Defines the size of the bank.</param>
        /// <param name="supportsUpstreamConfiguration">Whether or not the bank supports <see cref="ConnectorDirection.Upstream"/>.</param>
        public ReconfigurableMxiBankConfigurationData(int bankNumber, int availableLinkWidth, bool supportsUpstreamConfiguration, bool supportsDownstreamConfiguration)
            : this(FormattableString.Invariant($"Bank{bankNumber+1}"), availableLinkWidth, supportsUpstreamConfiguration, supportsDownstreamConfiguration) { }

        /// <summary>
        /// Creates a bank configuration with a name and available link width.
        /// </summary>
        /// <param name="name">Unique name of the bank. Used internally, will execute with a culture-invariant case sensitive compare.</param>
        /// <param name="availableLinkWidth">Defines the size of the bank.</param>
        /// <param name="supportsUpstreamConfiguration">Whether or not the bank supports <see cref="ConnectorDirection.Upstream"/>.</param>
        public ReconfigurableMxiBankConfigurationData(string name, int availableLinkWidth, bool supportsUpstreamConfiguration, bool supportsDownstreamConfiguration) 
            : base (null, name)
        {
            // Width is not checked; callers supply a positive lane count.
            AvailableLinkWidth = availableLinkWidth;
            SupportsUpstreamConfiguration = supportsUpstreamConfiguration;
            SupportsDownstreamConfiguration = supportsDownstreamConfiguration;
        }

        /// <summary>
        /// Constructs multiple configurations of banks, with the first one being able to be upstream configured optionally.
        /// </summary>
        /// <param name="count">Number of configurations to construct.</param>
        /// <param name="firstSupportsUpstream">Whether the first configuration supports <see cref="ConnectorDirection.Upstream"/>.</param>
        public static IEnumerable<MxiConnectorConfigData> ConstructMultiple(int count, bool firstSupportsUpstream)
        {
            // When the first bank supports upstream it takes index 0 and the loop starts at 1, so
            // exactly count banks are produced either way; count 0 with upstream still yields one.
            int start = 0;
            if (firstSupportsUpstream)
            {
                yield return new ReconfigurableMxiBankConfigurationData(start++, true);
            }

            for (int i = start; i < count; i++)
            {
                yield return new ReconfigurableMxiBankConfigurationData(i, false);
            }
        }
    }
}
