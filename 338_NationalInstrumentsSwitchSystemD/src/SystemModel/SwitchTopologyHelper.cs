/*
 * Writes switch topology properties onto a catalog item's root process through the builder
 * supplied at construction. Devices get their option list plus a configured topology, while
 * terminal blocks get the list only. Both methods reject a null or empty array before writing
 * anything, which also keeps the [0] index valid. The order of the options passed decides which
 * one a device starts configured with.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    using StandardModel = NationalInstruments.SourceModel;

    internal class SwitchTopologyHelper
    {
        private readonly StandardModel.ICatalogItemBuilder _builder;

        //---------------------------------------------------------------------
        public SwitchTopologyHelper(StandardModel.ICatalogItemBuilder builder)
        {
            _builder = builder;
        }

        //---------------------------------------------------------------------
        public void AddTopologyPropertiesForDevice(StandardModel.IProcess root, params TopologyOption[] topologyOptions)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(topologyOptions, "topologyOptions");

            _builder.SetValue(root, SwitchSymbols.TopologyOptions, topologyOptions);
            _builder.SetValue(root, SwitchSymbols.ConfiguredTopology, topologyOptions[0].Value);
        }

        //---------------------------------------------------------------------
        public void AddTopologyPropertiesForTerminalBlock(StandardModel.IProcess root, params TopologyOption[] topologyOptions)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(topologyOptions, "topologyOptions");

            _builder.SetValue(root, SwitchSymbols.TopologyOptions, topologyOptions);
        }
    }
}
