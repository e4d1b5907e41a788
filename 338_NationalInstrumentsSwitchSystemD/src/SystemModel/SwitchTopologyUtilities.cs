using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    using NationalInstruments.SourceModel;

    using StandardModel = NationalInstruments.SourceModel;

    internal static class SwitchTopologyUtilities
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the list of topology options for a given switch device, taking into account
        /// the topology support of modules in secondary or tertiary slots.
        /// </summary>
        internal static IReadOnlyList<TopologyOption> GetTopologyOptions(this StandardModel.ISystemModelContent switchDevice)
        {
            // This is the device's own option list before any restriction from fitted blocks.
            var topologyOptions = switchDevice.GetValue(SwitchSymbols.TopologyOptions);

            IReadOnlyList<TopologyOption> descendantTopologyOptions = null;
            // Skip(1) drops the device itself. Every descendant that carries options
            // restricts the list in turn.
            foreach (var descendant in switchDevice.SelfAndDescendantContent.Skip(1))
            {
                if (descendant.TryGetValue(SwitchSymbols.TopologyOptions, out descendantTopologyOptions))
                {
                    // only accept the topologies available in all installed FIC modules
                    topologyOptions = topologyOptions.Intersect(descendantTopologyOptions).ToList();
                }
            }

            // With no descendant carrying options, the device's list comes back unchanged. After
            // Intersect, the order follows the device list, so a device offering A,B,C with a
            // block offering C,A yields A,C.
            return topologyOptions;
        }
    }
}
