using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.X3.Model.Block;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Model.DeviceManager
{
    /// <summary>
    /// This class is responsible for configuring Port0 terminal as default port to settin primmary port of the x-series board
    /// </summary>
    [Export(typeof(IConfigureTerminalsForX3))]
    public class ConfigureDefaultValueForPortTerminal : IConfigureTerminalsForX3
    {
        /// <summary>
        /// Model to store the Daisy Chain value.
        /// </summary>
        [Import(typeof(DaisyChainModel))]
        public DaisyChainModel DaisyChainModel { get; set; }

        /// <summary>
        /// The blocks model
        /// </summary>
        [Import]
        public BlockCollectionModel BlocksModel { get; set; }

        /// <summary>
        /// Port configurator model.
        /// </summary>
        [Import]
        public PortClaimerModel PortConfigurator { get; set; }

        /// <summary>
        /// For all blocks with a "Port" terminal in nisched block specified as an input, set it's
        /// default constant from null (for input terminals, "Port 0" is the implicit default for null,
        /// not something that's explicit in the source, the default has to be provided by compiler) to 
        /// be the port connected to the "PrimaryPort" (or something with the same value as "PrimaryPort").
        /// </summary>
        /// <param name="configurableMethodCall"></param>
        public void Configure(ConfigurableMethodCall configurableMethodCall)
        {
            // The terminals we're configuring for are only present on the block when
            // it's freshly dropped or when it's polygroup is able to change.
            if (!configurableMethodCall.FreshlyDroppedFromPalette && !configurableMethodCall.PolyGroupChangedByUser)
            {
                // Every other call leaves the port terminals exactly as the user set them.
                return;
            }

            BlockDefinition blockDefinition = this.BlocksModel.GetBlockDefinition(configurableMethodCall);
            NationalInstruments.LabVIEW.VI.SourceModel.BlockInfoForDFIR blockInfoForDFIR = configurableMethodCall.BlockInfoForDFIR;

            // The filter is lazy and is only evaluated by the foreach below. Terminals are picked
            // by name through the block info, not by their type.
            var portTerminals = configurableMethodCall.ConfigurableMethodTerminals.Where(t => blockInfoForDFIR.TerminalIsAnyKindOfPort(t.Name));

            foreach (var portTerminal in portTerminals)
            {
                if (portTerminal == null)
                {
                    continue;
                }

                IEnumerable<X3TerminalCompilerDirective> directives = blockInfoForDFIR.GetTerminalCompilerDirectives(portTerminal.Name);
                // Each terminal derives its port type from its own compiler directives, so one
                // block can ask for ports of different types.
                PortType portType = BlockCollectionModel.GetPortTypeFromDirectives(directives);

                // This returns from the whole method, so any remaining port terminals are left
                // unchanged.
                if (blockDefinition.PolyGroup.Hardware == null)
                {
                    X3.Shared.X3Log.DebugLog.Assert(false, " PolyGroup with null Hardware in ConfigureDefaultValueForPortTerminal???");
                    return;
                }

                // The daisy-chain mode takes part in choosing which port ID is returned.
                string portID = PortConfigurator.GetPortIDForAvailableHardware(blockDefinition.PolyGroup, portType, DaisyChainModel.DaisyChainMode);

                // A null or empty ID leaves ConfiguredValue untouched, so the terminal keeps the
                // implicit Port 0 default.
                if (!string.IsNullOrEmpty(portID))
                {
                    portTerminal.ConfiguredValue = portID;
                }
            }
        }
    }
}
