/*
 * Describes reconfigurable MXI banks as connector config data with a fixed link width of 4, named
 * from a zero-based bank number plus one, so 0 gives Bank1. ConstructMultiple lazily yields the
 * banks, and only the first can support upstream configuration.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Mxi.SystemModel
{
    public class ReconfigurableMxiBankConfigData : MxiConnectorConfigData
    {
        public int AvailableLinkWidth { get; }

        public bool SupportsUpstreamConfiguration { get; }

        /// <summary>
        /// Configuration for MXI banks. The maximum link width is always 4.
        /// </summary>
        public ReconfigurableMxiBankConfigData(int bankNumber, bool supportsUpstreamConfiguration)
            : base(null, FormattableString.Invariant($"Bank{(bankNumber + 1)}"))
        {
            AvailableLinkWidth = 4;
            SupportsUpstreamConfiguration = supportsUpstreamConfiguration;
        }

        public static IEnumerable<MxiConnectorConfigData> ConstructMultiple(int count, bool firstSupportsUpstream)
        {
            var current = 0;
            if (firstSupportsUpstream)
            {
                // Passes 0 and leaves current at 1, so the loop starts at bank 1; even with count
                // 0 this one bank is yielded.
                yield return new ReconfigurableMxiBankConfigData(current++, supportsUpstreamConfiguration: true);
            }

            // With count 3 and no upstream bank, this yields Bank1 to Bank3, none supporting
            // upstream.
            for (var i = current; i < count; i++)
            {
                yield return new ReconfigurableMxiBankConfigData(i, supportsUpstreamConfiguration: false);
            }
        }
    }
}
