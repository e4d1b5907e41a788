/*
 * Turns one FIR node into a generated sub-diagram that instantiates the FIR Compiler IP core.
 * BuildParameterDictionary maps the node's coefficients, types and rates to IP parameters, and
 * ComponentPorts declares the clock and AXI-Stream ports with byte-padded data widths.
 * CreateComponentNode joins both into an IP component node and returns its terminals keyed by port
 * id. CreateXilinxIPActorDiagramAsync creates the sub-root, places that node, bridges its AXI
 * ports to per-path four-wire signals and labels each signal with an accessor. Version-specific
 * values (component name, IP version, VI name and Tcl task helper) come from subclasses, and
 * Create always returns the version-7 helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using System.Threading.Tasks;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;

using LongPath = NationalInstruments.Core.IO.LongPath;
using NationalInstruments.Fpga.IP;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FIR
{
    /// <summary>
    /// Implements helpers that encapsulate generation of Xilinx FIR Compiler Tcl scripts.
    /// </summary>
    public abstract class FirNodeHelper
    {
        /// <summary>
        /// Node whose properties feed every parameter, port width and name generated here; it is
        /// set once in the constructor, as is _device.
        /// </summary>
        private readonly FirNode _node;
        private readonly DeviceCharacteristics _device;

        /// <summary>
        /// Returns the version-specific Helper instance.
        /// </summary>
        public static FirNodeHelper Create(DeviceCharacteristics device, FirNode node)
        {
            // The device argument does not affect which subclass is chosen; it is only passed on
            // to the helper.
            return new Fir7NodeHelper(node, device);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected FirNodeHelper(FirNode node, DeviceCharacteristics device)
        {
            _node = node;
            _device = device;
        }
        /// <summary>
        /// Gets the node.
        /// </summary>
        public FirNode FirNode
        {
            get { return _node; }
        }
        /// <summary>
        /// Gets the target device.
        /// </summary>
        public DeviceCharacteristics Device
        {
            get { return _device; }
        }
        /// <summary>
        /// Get the Tcl task helper.
        /// </summary>
        public abstract FirTclTaskHelper TclTaskHelper { get; }

        /// <summary>
        /// Maps the node's coefficient, data-type, rate and timing properties onto FIR Compiler
        /// parameter names. CreateComponentNode uses the keys as the component's parameter list and
        /// the values as parameter constants, so each key must match a parameter name of the IP.
        /// </summary>
        internal Dictionary<string, string> BuildParameterDictionary()
        {
            var dict = new Dictionary<string, string>();

            // Default Settings
            dict.SetString("component_name", ComponentName);
            dict.SetString("coefficientsource", "Vector");

            // Coefficients are passed inline as one comma-separated string, which matches
            // coefficientsource Vector; for example, elements 1, -2 and 3 become "1,-2,3".
            dict.SetString("coefficientvector", string.Join(",", FirNode.BuildXilinxStyleCoefficientVector()));
            dict.SetInt("coefficient_sets", 1);
            dict.SetString("coefficient_structure", "Non_Symmetric");
            dict.SetString("quantization", "Quantize_Only");
            dict.SetInt("coefficient_width", FirNode.CoefficientWordLength);
            dict.SetString("coefficient_sign", (FirNode.CoefficientSign) ? "Signed" : "Unsigned");
            dict.SetString("bestprecision", "true");
            dict.SetInt("coefficient_fractional_bits", FirNode.CoefficientFractionalBits);

            // Input sign and width come from the node's input type, and the core is told the input
            // has zero fractional bits whatever that type is.
            dict.SetString("data_sign", (FirNode.InputType.IsSigned()) ? "Signed" : "Unsigned");
            dict.SetInt("data_width", FirNode.InputType.GetSizeOfTypeInBits());
            dict.SetInt("data_fractional_bits", 0);
            // The core's output width is the full-precision word length; reduction to the node's
            // output type happens later, in the output bridge built by
            // CreateXilinxIPActorDiagramAsync.
            dict.SetInt("output_width", FirNode.FullPrecisionOutputWordLength);
            dict.SetInt("number_paths", FirNode.NumberOfPaths);
            dict.SetInt("number_channels", 1); // We don't currently support multichannel FIRs in the Compiler

            // Each classification sets filter_type and rate_change_type as a pair; a value not
            // listed here leaves both keys out of the dictionary.
            switch (FirNode.FilterClassification)
            {
                case XilinxFirFilterClassification.SingleRate:
                    dict.SetString("filter_type", "Single_Rate");
                    dict.SetString("rate_change_type", "Integer");
                    break;
                case XilinxFirFilterClassification.DecimationFixedFractional:
                    dict.SetString("filter_type", "Decimation");
                    dict.SetString("rate_change_type", "Fixed_Fractional");
                    break;
                case XilinxFirFilterClassification.DecimationInteger:
                    dict.SetString("filter_type", "Decimation");
                    dict.SetString("rate_change_type", "Integer");
                    break;
                case XilinxFirFilterClassification.InterpolationFixedFractional:
                    dict.SetString("filter_type", "Interpolation");
                    dict.SetString("rate_change_type", "Fixed_Fractional");
                    break;
                case XilinxFirFilterClassification.InterpolationInteger:
                    dict.SetString("filter_type", "Interpolation");
                    dict.SetString("rate_change_type", "Integer");
                    break;
            }

            // Both rates are written for every filter type, including single rate. The sample
            // period is counted in input samples because ratespecification is Input_Sample_Period.
            dict.SetInt("decimation_rate", FirNode.DecimationFactor);
            dict.SetInt("interpolation_rate", FirNode.InterpolationFactor);
            dict.SetString("ratespecification", "Input_Sample_Period");
            dict.SetInt("sampleperiod", FirNode.InputSamplePeriod);

            dict.SetBool("s_data_has_fifo", false);
            return dict;
        }

        /// <summary>
        /// Gets the name of the component.
        /// </summary>
        protected abstract string ComponentName { get; }

        /// <summary>
        /// Gets the IP version.
        /// </summary>
        protected abstract string IpVersion { get; }

        /// <summary>
        /// Gets the VI name.
        /// </summary>
        protected abstract string ViName { get; }

        /// <summary>
        /// Declares the core's clock and AXI-Stream data ports, building a new list on each get.
        /// The ids here are the keys that CreateXilinxIPActorDiagramAsync looks up in the terminal
        /// dictionary, so renaming one breaks that lookup.
        /// </summary>
        private IEnumerable<XilinxIPComponentPort> ComponentPorts
        {
            get
            {
                var ports = new List<XilinxIPComponentPort>();
                ports.Add(new XilinxIPComponentPort("aclk", PFTypes.Boolean, Direction.Input, IPXactPortClass.BusSingleBitClock));

                Action<string, ValriTor, Direction> addDataPort = (id, type, dir) =>
                {
                    ports.AddDataPort(id, type, dir);
                };

                // FIR Component ip_ports

                // S_Axis_Data
                addDataPort("s_axis_data_tvalid", PFTypes.Boolean, Direction.Input);
                addDataPort("s_axis_data_tready", PFTypes.Boolean, Direction.Output);

                // M_Axis_Data
                addDataPort("m_axis_data_tvalid", PFTypes.Boolean, Direction.Output);
                // padded to whole bytes to support odd-bit-widths in Vivado
                var inputPortWidthBytePadded = AxiInterfaceUtilities.RoundUpToByteMultiple(FirNode.InputType.GetSizeOfTypeInBits()) * FirNode.NumberOfPaths;
                // The paths are packed side by side in one Boolean array, so its length is the
                // padded per-path width times the path count; for example, a 12-bit input padded
                // to 16 bits with 2 paths gives a 32-element array.
                var inputType = PFTypes.Boolean.MakeFixedSizeArray(inputPortWidthBytePadded);
                addDataPort("s_axis_data_tdata", inputType, Direction.Input);

                // The output is sized from the full-precision word length, padded and multiplied
                // by the path count in the same way as the input.
                var outputPortWidthBytePadded = AxiInterfaceUtilities.RoundUpToByteMultiple(FirNode.FullPrecisionOutputWordLength) * FirNode.NumberOfPaths;
                var outputType = PFTypes.Boolean.MakeFixedSizeArray(outputPortWidthBytePadded);
                addDataPort("m_axis_data_tdata", outputType, Direction.Output);

                return ports;
            }
        }

        /// <summary>
        /// Create component node.
        /// </summary>
        internal Dictionary<string, Terminal> CreateComponentNode(Diagram diagram)
        {
            // create CoreGen node:
            var parameters = BuildParameterDictionary();
            // The component carries the IP's vendor, library, name and version, the parameter
            // names, the port list, and the actor's single-valued execution time and initiation
            // interval.
            var component = new XilinxIPComponent(
                new VLNV("xilinx.com", "ip", "fir_compiler", this.IpVersion),
                "FIR_Compiler",
                parameters.Keys,
                ComponentPorts,
                FirNode.GetActorAttributes().ExecutionTime.SingleValue,
                FirNode.GetActorAttributes().InitiationInterval.SingleValue);
            var ipNode = XilinxIPComponentNode.Create(diagram, component);
            // Parameter values are attached as constants, and the terminal dictionary is then
            // built from the parameter count and the same port list.
            ipNode.CreateParameterConstants(parameters);

            return ipNode.BuildTerminalDictionary(parameters.Count, ComponentPorts);
        }

        /// <summary>
        /// asynchronously creates XilinxIPActor diagram for fir node
        /// </summary>
        public Task<DfirRoot> CreateXilinxIPActorDiagramAsync(DspDiagramCompileInfo compileInfo)
        {
            // first some useful names and objects
            var dfirRoot = DSPDHelpers.CreateSubDfirRoot(
                LongPath.GetFileNameWithoutExtension(FirNode.DfirRoot.LastNameStringIdentifier) + this.ViName + FirNode.UniqueId + ".gvi",
                FirNode.ParentDiagram);

            // The sub-root above is named from the parent root's file name without extension, the
            // version's VI name and the node's unique id, for example Top plus _FIR7_ plus the id
            // plus .gvi, so each FIR node gets its own sub-diagram; it also takes the node's
            // source model ids.
            dfirRoot.SetSourceModelIds(FirNode.SourceModelIds);
            var diagram = dfirRoot.BlockDiagram;

            // Places the core on the new diagram; the returned terminals are indexed by the port
            // ids declared in ComponentPorts.
            var terminals = CreateComponentNode(diagram);
            Terminal[] axiValidTerminals, axiDataTerminals, axiReadyTerminals;

            // create axi bridge
            AxiInterfaceUtilities.FourWireToSlaveAxiBridgeMultChannels(
                diagram,
                out axiValidTerminals,
                out axiDataTerminals,
                out axiReadyTerminals,
                terminals["s_axis_data_tvalid"],
                terminals["s_axis_data_tdata"],
                terminals["s_axis_data_tready"],
                FirNode.InputType,
                FirNode.NumberOfPaths);
            // The output bridge converts the full-precision type to the node's output type using
            // the overflow and quantization modes of the first output terminal, and those modes
            // then apply to every path.
            Terminal[] outputValid, outputData;
            AxiInterfaceUtilities.MasterAxiToFourWireBridgeMultChannels(
                diagram,
                terminals["m_axis_data_tvalid"],
                terminals["m_axis_data_tdata"],
                out outputValid,
                out outputData,
                FirNode.FullPrecisionOutputType, 
                FirNode.OutputType, 
                FirNode.OutputTerminals.First().GetOverflowMode(), 
                FirNode.OutputTerminals.First().GetQuantizationMode(),
                FirNode.NumberOfPaths);

            // Each path gets five labelled accessors: input valid, input data, ready, output valid
            // and output data. The bridge arrays are indexed by path, so each must hold
            // NumberOfPaths entries.
            for (var i = 0; i < FirNode.NumberOfPaths; i++)
            {
                DSPDHelpers.CreateAccessorOnTerminal(axiValidTerminals[i], CycleAccurateHelpers.DataInValidLabel(i));
                DSPDHelpers.CreateAccessorOnTerminal(axiDataTerminals[i], CycleAccurateHelpers.DataInLabel(i));
                DSPDHelpers.CreateAccessorOnTerminal(axiReadyTerminals[i], CycleAccurateHelpers.ReadyForInputLabel(i));
                DSPDHelpers.CreateAccessorOnTerminal(outputValid[i], CycleAccurateHelpers.DataOutValidLabel(i));
                DSPDHelpers.CreateAccessorOnTerminal(outputData[i], CycleAccurateHelpers.DataOutLabel(i));
            }

            // All the work above runs synchronously, and the result is wrapped in an already
            // completed task.
            return Task.FromResult(dfirRoot);
        }
    }
}
