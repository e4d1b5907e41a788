/*
 * Builds the dataflow diagram that wraps a Xilinx FFT 9.0 core for an FFT actor, and describes the
 * core's ports and build parameters. CreateXilinxIPActorDiagramAsync loads a wrapper template and
 * adds the core node through CreateComponentNode, which draws on BuildXciParameterDictionary and
 * ComponentPorts. It then packs a constant configuration word, bridges the AXI data buses to
 * per-lane four-wire signals, and inlines one input-path and one output-path template per channel.
 * Lanes come in pairs, real at even indices and imaginary at odd ones. Template accessors are
 * looked up by name, wired, then destroyed or renamed, so the order of these steps matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT
{
    /// <summary>
    /// FFT node helper for the 9.0 core; every property and method reads its settings from the
    /// FFTNode and Device given to the base constructor.
    /// </summary>
    class FFT9NodeHelper : FFTNodeHelper
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="node"></param>
        /// <param name="device"></param>
        public FFT9NodeHelper(FFTNode node, NationalInstruments.Fpga.Dfir.DeviceCharacteristics device) :
            base(node,device)
        {
        }

        /// <summary>
        /// TclTaskHelper property
        /// </summary>
        public override FFTTclTaskHelper TclTaskHelper
        {
            // Returns a new FFT9TclTaskHelper on every read, built from the same node and device.
            get { return new FFT9TclTaskHelper(FFTNode, Device); }
        }

        /// <summary>
        /// CreateXilinxIPActorDiagram
        /// </summary>
        /// <param name="compileInfo"></param>
        /// <returns></returns>
        public async override Task<DfirRoot> CreateXilinxIPActorDiagramAsync(DspDiagramCompileInfo compileInfo)
        {
            // The wrapper template holds the named accessors that the steps below find, rewire and
            // remove; every lookup after this relies on those names.
            DfirRoot vi = await GetDfirTemplateFftWrapperAsync(compileInfo);

            //Add the node to the template wrapper for FFT Core 9.0
            Diagram diagram = vi.BlockDiagram;
            // Maps each core port name to its terminal on the new component node, so later steps
            // can wire ports by name.
            Dictionary<string, Terminal> componentTerminals = CreateComponentNode(diagram);

            //Setup the clock enable (always on)
            Terminal clockEnableTrue = Constant.Create(diagram, true).OutputTerminal;
            // A false constant, used only to hold s_axis_data_tlast low.
            Terminal clockEnableFalse = Constant.Create(diagram, false).OutputTerminal;
            // The true constant also drives s_axis_config_tvalid and m_axis_data_tready later on,
            // so the configuration is offered and the output accepted on every cycle.
            WiringHelpers.WireTogether(clockEnableTrue, componentTerminals["aclken"]);
            
            //Setup feedback from data valid into Shift Enable
            DSPDHelpers.ReplaceAccessorWithNodeConnection(diagram, "InverseShiftEnableFeedback", componentTerminals["m_axis_data_tvalid"]);
            // The real sources behind the two shift-enable accessors are read here, before those
            // accessors are destroyed below, because after destruction they can no longer be found
            // by name.
            Terminal forwardShiftEnableTerminal = WiringHelpers.GetImmediateSourceTerminal(DSPDHelpers.AccessorTerminal(diagram, "ForwardShiftEnable"));
            Terminal inverseShiftEnableTerminal = WiringHelpers.GetImmediateSourceTerminal(DSPDHelpers.AccessorTerminal(diagram, "InverseShiftEnable"));
            // This is the accessor's own terminal, not its source, so each output path wires into
            // the same OutputTypeOverride item, which becomes a constant at the end.
            Terminal outputTypeOverrideTerminal = DSPDHelpers.AccessorTerminal(diagram, "OutputTypeOverride");
            // The ForwardShiftDVAnd accessor is replaced by the output of an AND with one input
            // per channel; the loop near the end wires each channel's input data-valid into it.
            DataAccessor forwardShiftEnableAccessor = DSPDHelpers.AccessorTerminal(diagram, "ForwardShiftDVAnd").ParentNode as DataAccessor;
            Node compoundAnd = DSPDHelpers.CreateCompoundAnd(diagram, FFTNode.ChannelCount);
            DSPDHelpers.ReplaceAccessorWithNodeConnection(forwardShiftEnableAccessor, DSPDHelpers.GetCompoundAndOutputTerminal(compoundAnd));
            DSPDHelpers.DestroyAccessor(diagram, "ForwardShiftEnable");
            DSPDHelpers.DestroyAccessor(diagram, "InverseShiftEnable");

            //Build the cyclic prefix length field of the configuration as an unsigned fixed point value of log2(transform length) bits
            ValriTor outputOverrideType = PFTypes.DemoteComplexToReal(FFTNode.OutputTypeSourceLevel);
            // The cast truncates log2 of the transform length toward zero; this width sets the
            // unsigned fixed-point type that holds the cyclic prefix length.
            short intWidth = (short)Math.Log(FFTNode.TransformLength, 2);
            // CyclicPrefixLength enters as an Int32 constant and is converted by the To
            // Fixed-Point node, with its type taken from the type constant wired below.
            Constant constantScaleAddCount = Constant.Create(diagram, FFTNode.CyclicPrefixLength, PFTypes.Factory.Int32);
            ToFixedPointPrimitive toFixedPoint = ToFixedPointPrimitive.Create(diagram);
            Constant constantFixedPointType = Constant.Create(diagram, PFTypes.Factory.MakeFixedPoint(false, intWidth, 0).CreateDefaultValue(), PFTypes.Factory.MakeFixedPoint(false, intWidth, 0));
            WiringHelpers.WireTogether(constantScaleAddCount.OutputTerminal, toFixedPoint.ValueInTerminal);
            WiringHelpers.WireTogether(constantFixedPointType.OutputTerminal, toFixedPoint.TypeTerminal);
            // The output type is also set directly, so the combined configuration word sees the
            // fixed-point width without waiting for type propagation.
            toFixedPoint.ValueOutTerminal.DataType = PFTypes.Factory.MakeFixedPoint(false, intWidth, 0);
            Terminal fixedPointDataTerminal = toFixedPoint.ValueOutTerminal;
           
            //Setup the 'fwd-inv' configuration preamble and data so it spells out the 'data on the line' description 
            //Work out how many garbage bit we have to add 
            
            Terminal forwardTerminal = DSPDHelpers.AccessorTerminal(diagram, "Forward?");
            // One Boolean per channel, all driven by the same Forward? accessor, so every channel
            // gets the same direction; the accessor only becomes the FFTNode.Forward constant at
            // the end, after all wiring to it is done.
            BuildArrayNode boolArrayBuilder = BuildArrayNode.Create(diagram, FFTNode.ChannelCount, false);
            for (int i = 0; i < FFTNode.ChannelCount; i++)
            {
                Terminal boolInTerm = boolArrayBuilder.GetElementInTerminal(i);
                WiringHelpers.WireTogether(forwardTerminal, boolInTerm);
            }
            boolArrayBuilder.ArrayOutTerminal.DataType = PFTypes.Boolean.MakeFixedSizeArray(FFTNode.ChannelCount);

            // Field order in the configuration word is the cyclic prefix field, then the
            // per-channel direction bits, then any padding bits.
            Terminal[] axiDataTerminals;
            // For example, 1 or 2 channels need no padding, while 3 or 4 channels add an all-false
            // array of padding bits.
            int numOfConfigurationGarbageBits=GetNumOfConfigurationGarbageBit(FFTNode.ChannelCount);
            if(numOfConfigurationGarbageBits>0)
            {
                // The padding bits are an all-false Boolean array, since a new bool array defaults
                // every element to false.
                ValriTor numConfigGarbageBitValriTor = PFTypes.Boolean.MakeFixedSizeArray(numOfConfigurationGarbageBits);
                bool[] fillBooleans = new bool[numOfConfigurationGarbageBits];
                Constant numConfigGarbageBitValue = Constant.Create(diagram, fillBooleans,numConfigGarbageBitValriTor);
                numConfigGarbageBitValue.OutputTerminal.DataType =PFTypes.Boolean.MakeFixedSizeArray(numOfConfigurationGarbageBits);
                axiDataTerminals = new Terminal[] {fixedPointDataTerminal,boolArrayBuilder.ArrayOutTerminal,numConfigGarbageBitValue.OutputTerminal};
            }
            else
            {
                // With no padding, only the two real fields are combined.
                axiDataTerminals = new Terminal[] {fixedPointDataTerminal,boolArrayBuilder.ArrayOutTerminal};    
            }
            //Combine them together and stuff them into the slave axi bus.
            WiringHelpers.WireTogether(AxiInterfaceUtilities.CombineTerminals(axiDataTerminals), componentTerminals["s_axis_config_tdata"]);
            // Configuration valid is held high, so the core is offered the same configuration on
            // every cycle.
            WiringHelpers.WireTogether(clockEnableTrue, componentTerminals["s_axis_config_tvalid"]);

            //Handle input ports
            Terminal[] fourWireInputValid;
            Terminal[] fourWireInputData;
            Terminal[] axiInputReady;
            // The bridge is built with ChannelCount*2 lanes, one real and one imaginary lane per
            // channel, packed into the single s_axis_data_tdata bus.
            AxiInterfaceUtilities.FourWireToSlaveAxiBridgeMultChannels(diagram, out fourWireInputValid, out fourWireInputData, out axiInputReady, componentTerminals["s_axis_data_tvalid"], componentTerminals["s_axis_data_tdata"],
                                                                       componentTerminals["s_axis_data_tready"], FFTNode.InputTypeXilinxLevel, FFTNode.ChannelCount*2);
            // tlast on the input bus is held low; this core's setup relies on the fixed transform
            // length to mark frames.
            WiringHelpers.WireTogether(clockEnableFalse, componentTerminals["s_axis_data_tlast"]);

            //Handle Output ports
            WiringHelpers.WireTogether(clockEnableTrue, componentTerminals["m_axis_data_tready"]);
            Terminal[] fourWireOutputValid;
            Terminal[] fourWireOutputData;
            // Output lanes are converted with wrap on overflow and truncation, and the source and
            // target types are both OutputTypeXilinxLevel.
            AxiInterfaceUtilities.MasterAxiToFourWireBridgeMultChannels(diagram, componentTerminals["m_axis_data_tvalid"],
                                                                  componentTerminals["m_axis_data_tdata"],
                                                                  out fourWireOutputValid, out fourWireOutputData, FFTNode.OutputTypeXilinxLevel, FFTNode.OutputTypeXilinxLevel,
                                                                  OverflowMode.Wrap, QuantizationMode.Truncate, FFTNode.ChannelCount*2);

            //Process the modified dfir into the VI
            for (int path = 0; path < FFTNode.ChannelCount; path++)
            {
                // Channel path uses lanes path*2 for real and path*2+1 for imaginary; for example,
                // channel 1 uses lanes 2 and 3.
                await ProcessInputDataAsync(vi, compileInfo, fourWireInputValid[path * 2], fourWireInputValid[path * 2 + 1],
                             forwardShiftEnableTerminal, fourWireInputData[path * 2], fourWireInputData[path * 2 + 1], path);
                // Each output path gets the valid signal of its real lane only, while both of its
                // data lanes are passed in.
                await ProcessOutputDataAsync(vi, compileInfo, fourWireOutputValid[path * 2], outputTypeOverrideTerminal, inverseShiftEnableTerminal,
                                              fourWireOutputData[path * 2], fourWireOutputData[path*2+1],path);
                // This lookup must follow ProcessInputDataAsync, because the per-channel
                // data-valid label only exists after that call renames the template's "DataValid
                // In" item.
                WiringHelpers.WireTogether(DSPDHelpers.AccessorTerminal(diagram, CycleAccurateHelpers.DataInValidLabel(path)),
                             DSPDHelpers.GetCompoundAndInputTerminal(compoundAnd,path));
            }

            //Override constants with pre-determined versions above
            DSPDHelpers.ReplaceAccessorWithBooleanConstant(diagram, "Forward?", FFTNode.Forward);
            // These replacements come last because every earlier step that wires to these
            // accessors must finish first.
            DSPDHelpers.ReplaceAccessorWithBooleanConstant(diagram, "Shift?", FFTNode.Shift);
            // The override is replaced by a zero value of the real (demoted) output type, so its
            // type, not its value, is what reaches the output paths.
            DSPDHelpers.ReplaceAccessorWithNumericConstant(diagram, "OutputTypeOverride", 0, outputOverrideType);
            return vi;
        }
        
        /// <summary>
        /// ProcessInputDataAsync
        /// </summary>
        private async Task ProcessInputDataAsync(DfirRoot vi, DspDiagramCompileInfo compileInfo,
            Terminal dataValidReal, Terminal dataValidImaginary, Terminal shift, Terminal realDataOut, Terminal imaginaryDataOut, int channelIndex)
        {
            // Inlines one channel's input-path template into the wrapper and connects it to the
            // two data lanes and two valid lanes of that channel.
            Diagram parentDiagram = vi.BlockDiagram;
            // A new template instance is fetched for each call, so the type overrides below apply
            // only to this channel's copy.
            DfirRoot template = await GetDfirTemplateFFTProcessInputPathAsync(compileInfo);
            foreach (var booleanNode in template.BlockDiagram.Nodes.OfType<BooleanArrayToNumberPrimitive>())
            {
                // The overrides are made on the template before copying, so the copied nodes
                // already carry the core's input sample type.
                booleanNode.NumberTerminal.OverrideUnsafe(FFTNode.InputTypeXilinxLevel);
            }
            
            parentDiagram.CopyNodesFromDiagram(template.BlockDiagram);
            // After copying, dependencies of the inlined template are carried into the wrapper.
            vi.UpdateDependenciesForInline(parentDiagram, template, new NodeCopyInfo());
             
            // One data-valid source drives both the real and the imaginary lane of this channel,
            // so the two lanes are always offered together.
            Terminal dataValidInTerm=WiringHelpers.GetImmediateSourceTerminal(
                parentDiagram.AccessorTerminal("DataValid Out"));
            // Figure out where to wire up the new data
            WiringHelpers.WireTogether(dataValidInTerm, dataValidReal);
            WiringHelpers.WireTogether(dataValidInTerm, dataValidImaginary);
            // The accessor is removed once its source has been wired to both lanes.
            parentDiagram.DestroyAccessor("DataValid Out");
            parentDiagram.ReplaceAccessorWithNodeConnection("Shift", shift);
            parentDiagram.ReplaceAccessorWithNodeConnection("ReOut", realDataOut);
            parentDiagram.ReplaceAccessorWithNodeConnection("ImOut", imaginaryDataOut);
            // Renaming gives each channel distinct data item names, so the next channel's copy of
            // the same template, which brings the same names, does not clash; the wrapper's
            // compound AND lookup also depends on this label.
            DSPDHelpers.RenameDataItem(vi, "DataValid In", CycleAccurateHelpers.DataInValidLabel(channelIndex));
            DSPDHelpers.RenameDataItem(vi, "DataIn", CycleAccurateHelpers.DataInLabel(channelIndex));
        }

        /// <summary>
        /// ProcessOutputDataAsync
        /// </summary>
        private async Task ProcessOutputDataAsync(DfirRoot vi, DspDiagramCompileInfo compileInfo,
            Terminal dataValidIn, Terminal outputTypeOverride, Terminal shift, Terminal realDataIn, Terminal imaginaryDataIn, int channelIndex)
        {
            // Inlines one channel's output-path template and connects it to that channel's output
            // lanes, its shift-enable source and the shared output-type override.
            Diagram parentDiagram = vi.BlockDiagram;
            DfirRoot template = await GetDfirTemplateFFTProcessOutputPathAsync(compileInfo);
            foreach (var booleanNode in template.BlockDiagram.Nodes.OfType<BooleanArrayToNumberPrimitive>())
            {
                // Sets the number terminals of the template's conversion nodes to the core's
                // output sample type before copying.
                booleanNode.NumberTerminal.OverrideUnsafe(FFTNode.OutputTypeXilinxLevel);
            }

            //Override FixedPoint terminals with the output type of the node
            ValriTor outputOverrideType = PFTypes.DemoteComplexToReal(FFTNode.OutputTypeSourceLevel);
            // First() needs at least one output terminal on the node, and it throws on an empty
            // sequence; the first output's overflow and quantization modes are applied to every To
            // Fixed-Point node in this path.
            OverflowMode overflowModeOverride= FFTNode.OutputTerminals.First().GetOverflowMode();
            QuantizationMode quantizationModeOverride = FFTNode.OutputTerminals.First().GetQuantizationMode();
            foreach (var toFixedPointNode in template.BlockDiagram.Nodes.OfType<ToFixedPointPrimitive>())
            {
                // Each To Fixed-Point output takes the real form of the node's output type, so
                // real and imaginary parts are converted separately.
                toFixedPointNode.ValueOutTerminal.Override(outputOverrideType,overflowModeOverride,quantizationModeOverride);
            }
            
            parentDiagram.CopyNodesFromDiagram(template.BlockDiagram);
            vi.UpdateDependenciesForInline(parentDiagram, template, new NodeCopyInfo());

            // Wire in the Shimmed connection so 
            parentDiagram.ReplaceAccessorWithNodeConnection("DataValid in", dataValidIn);
            parentDiagram.ReplaceAccessorWithNodeConnection("OutputTypeOverride(OutputPath)", outputTypeOverride);
            parentDiagram.ReplaceAccessorWithNodeConnection("Shift", shift);
            parentDiagram.ReplaceAccessorWithNodeConnection("ReIn", realDataIn);
            parentDiagram.ReplaceAccessorWithNodeConnection("ImIn", imaginaryDataIn);
            // The per-channel output labels keep each channel's inlined output items apart, as on
            // the input side.
            DSPDHelpers.RenameDataItem(vi, "DataValid out", CycleAccurateHelpers.DataOutValidLabel(channelIndex));
            DSPDHelpers.RenameDataItem(vi, "DataOut", CycleAccurateHelpers.DataOutLabel(channelIndex));
        }

        /// <summary>
        /// GetNumOfConfigurationGarbageBit
        /// Need to append some garbage bits to the configuration to reach byte boundry
        /// </summary>
        /// <param name="channelNum"></param>
        /// <returns></returns>
        private int GetNumOfConfigurationGarbageBit(int channelNum)
        {
            // Padding bit counts indexed by channel count minus one: 1 to 4 channels give 0, 0, 8
            // and 8.
            int[] garbageBitNum = new int[]{0,0,8,8};
            // Above four channels the count is fixed at 8; at or below, channelNum must be at
            // least 1 or the index goes out of range.
            if(channelNum>4)
            {
                return AxiInterfaceUtilities.RoundUpToByteMultiple(8);
            }
            // For example, channelNum 3 reads index 2, which gives 8, and passes it through
            // RoundUpToByteMultiple.
            return AxiInterfaceUtilities.RoundUpToByteMultiple(garbageBitNum[channelNum-1]);
        }

        /// <summary>
        /// ComponentPorts property
        /// </summary>
        public override IEnumerable<XilinxIPComponentPort> ComponentPorts
        {
            get
            {
                // A new list is built on every read, and CreateComponentNode reads this property
                // twice, so the port order must stay the same from call to call.
                var ports = new List<XilinxIPComponentPort>();
                ports.Add(new XilinxIPComponentPort("aclk", PFTypes.Boolean, Direction.Input,
                                                    NationalInstruments.Fpga.IP.IPXactPortClass.Clock));
                ports.Add(new XilinxIPComponentPort("aclken", PFTypes.Boolean, Direction.Input,
                                                    NationalInstruments.Fpga.IP.IPXactPortClass.ClockEnable));
                // The configuration width adds the byte-rounded log2 transform length, the
                // byte-rounded channel count and the padding bits, which are the same three fields
                // that CreateXilinxIPActorDiagramAsync packs into s_axis_config_tdata.
                int configPortBitWidth = AxiInterfaceUtilities.RoundUpToByteMultiple((int)(Math.Log(FFTNode.TransformLength, 2))) + AxiInterfaceUtilities.RoundUpToByteMultiple(FFTNode.ChannelCount)+GetNumOfConfigurationGarbageBit(FFTNode.ChannelCount);
                ValriTor configPortValriTor = PFTypes.Boolean.MakeFixedSizeArray(configPortBitWidth);
                ports.AddDataPort("s_axis_config_tdata", configPortValriTor, Direction.Input);
                ports.AddDataPort("s_axis_config_tvalid",  PFTypes.Boolean, Direction.Input);
                ports.AddDataPort("s_axis_config_tready", PFTypes.Boolean, Direction.Output);

                // The input bus holds one byte-rounded sample per lane, with ChannelCount*2 lanes;
                // for example, two channels carry four samples side by side.
                int bitWidth = AxiInterfaceUtilities.RoundUpToByteMultiple(FFTNode.InputTypeXilinxLevel.GetSizeOfTypeInBits()) * FFTNode.ChannelCount * 2;
                ValriTor inputDataValriTor = PFTypes.Boolean.MakeFixedSizeArray(bitWidth);
                ports.AddDataPort("s_axis_data_tdata", inputDataValriTor, Direction.Input);
                ports.AddDataPort("s_axis_data_tvalid", PFTypes.Boolean, Direction.Input);
                ports.AddDataPort("s_axis_data_tready", PFTypes.Boolean, Direction.Output);
                // Declared here because the diagram drives it with a constant false.
                ports.AddDataPort("s_axis_data_tlast", PFTypes.Boolean, Direction.Input);

                // The output bus is sized the same way, using the output sample type.
                int outputBitWidth = AxiInterfaceUtilities.RoundUpToByteMultiple(FFTNode.OutputTypeXilinxLevel.GetSizeOfTypeInBits()) * FFTNode.ChannelCount * 2;
                ValriTor outputDataValriTor = PFTypes.Boolean.MakeFixedSizeArray(outputBitWidth);
                ports.AddDataPort("m_axis_data_tdata", outputDataValriTor, Direction.Output);
                ports.AddDataPort("m_axis_data_tvalid", PFTypes.Boolean, Direction.Output);
                ports.AddDataPort("m_axis_data_tready", PFTypes.Boolean, Direction.Input);
                ports.AddDataPort("m_axis_data_tlast", PFTypes.Boolean, Direction.Output);

                // These event outputs are declared on the component but are not wired by
                // CreateXilinxIPActorDiagramAsync.
                ports.AddDataPort("event_frame_started", PFTypes.Boolean, Direction.Output);
                ports.AddDataPort("event_tlast_unexpected", PFTypes.Boolean, Direction.Output);
                ports.AddDataPort("event_tlast_missing", PFTypes.Boolean, Direction.Output);
                ports.AddDataPort("event_status_channel_halt", PFTypes.Boolean, Direction.Output);
                ports.AddDataPort("event_data_in_channel_halt", PFTypes.Boolean, Direction.Output);
                ports.AddDataPort("event_data_out_channel_halt", PFTypes.Boolean, Direction.Output);
                return ports;
            }
        }
        
        /// <summary>
        /// CreateComponentNode
        /// </summary>
        public virtual Dictionary<string,Terminal> CreateComponentNode(Diagram diagram)
        {
            // The same dictionary gives both the parameter names declared on the component and the
            // constant values set on the node.
            Dictionary<string,string> parameters = BuildXciParameterDictionary();
            // Execution time and initiation interval come from the actor's attributes as single
            // values, so timing for the component follows the actor's settings.
            var component = new XilinxIPComponent(new NationalInstruments.Fpga.IP.VLNV("xilinx.com", "ip", "xfft", "9.0"),
                "Fast_Fourier_Transform",
                parameters.Keys,
                ComponentPorts,
                FFTNode.GetActorAttributes().ExecutionTime.SingleValue,
                FFTNode.GetActorAttributes().InitiationInterval.SingleValue);

            // The node is created in the given diagram, and its parameter constants are created
            // from the same dictionary.
            XilinxIPComponentNode componentNode = XilinxIPComponentNode.Create(diagram, component);
            componentNode.CreateParameterConstants(parameters);
            // The parameter count is passed along with the port list, so the returned dictionary
            // holds only port-name terminals, which the wiring code looks up.
            return XilinxIPNodeHelpers.BuildTerminalDictionary(componentNode, parameters.Count, ComponentPorts);
        }

        /// <summary>
        /// Builds an xci parameter dictionary that can be used to compile a temporary xci.
        /// </summary>
        /// <returns></returns>
        internal Dictionary<string, string> BuildXciParameterDictionary()
        {
            // Keys are the core's parameter names; some are fixed here and others follow the
            // FFTNode settings.
            Dictionary<string, string> xciParamDictionary = new Dictionary<string, string>();
            xciParamDictionary.SetString("component_name", FFTNode.ComponentName);
            xciParamDictionary.SetInt("channels", FFTNode.ChannelCount);
            xciParamDictionary.SetInt("transform_length", FFTNode.TransformLength);
            xciParamDictionary.SetInt("target_clock_frequency", FFTNode.TargetClockFrequency);
            xciParamDictionary.SetEnum("implementation_options", FFTNode.Implementation);
            xciParamDictionary.SetInt("target_data_throughput", FFTNode.TargetThroughput);
            // The transform length is fixed at build time, so the configuration word carries no
            // length field.
            xciParamDictionary.SetBool("run_time_configurable_transform_length", false);
            xciParamDictionary.SetString("data_format", "fixed_point");
            xciParamDictionary.SetUInt("input_width", (uint)FFTNode.InputTypeXilinxLevel.GetSizeOfTypeInBits());
            // The phase factor width is the input width plus two; for example, a 16-bit input
            // gives 18.
            xciParamDictionary.SetUInt("phase_factor_width", (uint)(FFTNode.InputTypeXilinxLevel.GetSizeOfTypeInBits()+2));
            xciParamDictionary.SetString("scaling_options", "unscaled");
            xciParamDictionary.SetString("rounding_modes", "truncation");
            // aclken is on and aresetn is off, which matches ComponentPorts listing aclken and no
            // reset port.
            xciParamDictionary.SetBool("aclken", true);
            xciParamDictionary.SetBool("aresetn", false);
            xciParamDictionary.SetBool("ovflo", false);
            xciParamDictionary.SetBool("xk_index", false);
            xciParamDictionary.SetString("throttle_scheme", "nonrealtime");
            xciParamDictionary.SetString("output_ordering", "natural_order");
            // Cyclic prefix insertion is on, which is the feature the cyclic prefix field at the
            // front of the configuration word feeds.
            xciParamDictionary.SetBool("cyclic_prefix_insertion", true);
            xciParamDictionary.SetString("memory_options_data", "block_ram");
            xciParamDictionary.SetString("memory_options_phase_factors", "block_ram");
            xciParamDictionary.SetString("memory_options_reorder", "block_ram");
            xciParamDictionary.SetInt("number_of_stages_using_block_ram_for_data_and_phase_factors", FFTNode.BlockRamStages);
            xciParamDictionary.SetBool("memory_options_hybrid", false);
            xciParamDictionary.SetString("complex_mult_type", "use_mults_resources");
            xciParamDictionary.SetString("butterfly_type", "use_xtremedsp_slices");
            return xciParamDictionary;
        }

        /// <summary>
        /// Get the base FFT Wrapper template
        /// </summary>
        protected virtual async Task<DfirRoot> GetDfirTemplateFftWrapperAsync(DspDiagramCompileInfo compileInfo)
        {
            // Virtual, so a derived helper can supply another wrapper template; the template is
            // resolved against the node's parent diagram.
            return await compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_TEMPLATE_FFT9_Wrapper.gcdl", FFTNode.ParentDiagram);
        }
    }
}
