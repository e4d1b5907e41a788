/*
 * Builds the dataflow diagram for a DDS actor by placing the version 6 DDS compiler IP core inside
 * a template diagram. CreateXilinxIPActorDiagramAsync loads a template for a constant or a
 * variable phase increment. It replaces the template's named accessors with constants typed from
 * the DDS node and sets the feedback delay from the actor's execution time, then calls
 * CreateComponentNode. That method combines BuildParameterDictionary and ComponentPorts into an IP
 * component node and returns its terminals keyed by port name. Those terminals are then wired to
 * constants and to the template's packed phase input and sine/cosine output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Fpga.IP;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS
{
	#pragma warning disable 0067

	internal class DDS6NodeHelper : DDSNodeHelper
	{
        public DDS6NodeHelper(DDSNode node, DeviceCharacteristics device)
            : base(node, device)
        { }

        /// <summary>
        /// Returns a new Tcl task helper on every access, built from the same node and device as
        /// this helper.
        /// </summary>
        public override DDSTclTaskHelper TclTaskHelper
        {
            get
            {
                return new DDS6TclTaskHelper(this.DDSNode, this.Device);
            }
        }

        public override async Task<DfirRoot> CreateXilinxIPActorDiagramAsync(DspDiagramCompileInfo compileInfo)
        {
            // The template file is chosen by whether the phase increment is constant, giving
            // either the "..._Constant.gcdl" or the "..._Variable.gcdl" wrapper.
            var xilinxDdsDfir = await compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_DDS6_Core_Wrapper_" + (this.DDSNode.IsPhaseIncrementConstant ? "Constant" : "Variable") + ".gcdl", this.DDSNode.ParentDiagram);

            var diagram = xilinxDdsDfir.BlockDiagram;

            //Static Constant for poff input
            Number constantPhaseOffsetInput = Number.Create(this.DDSNode.PhaseOffsetAdjustedQuantized);
            // The phase offset always becomes a fixed constant, whichever template was loaded;
            // only the phase increment can be variable.
            DSPDHelpers.ReplaceAccessorWithObjectConstant(diagram, "poff_in" , constantPhaseOffsetInput,  this.DDSNode.InternalPhaseOffsetType);
            
            //Phase Increment Zero Constants
            Number zeroConstant = Number.Create(0d);
            // The one zero value is typed separately for each accessor, so each zero constant
            // takes the width of the phase offset or phase increment type it replaces.
            DSPDHelpers.ReplaceAccessorWithObjectConstant(diagram, "poff_zero", zeroConstant, this.DDSNode.InternalPhaseOffsetType);
            DSPDHelpers.ReplaceAccessorWithObjectConstant(diagram, "pinc_zero", zeroConstant, this.DDSNode.InternalPhaseIncrementType);

            //Static Constant for pinc input
            if (this.DDSNode.IsPhaseIncrementConstant)
            {
                // In the variable template the "pinc_in" accessor is left untouched.
                Number constantPhaseIncrementInput = Number.Create(this.DDSNode.PhaseIncrementQuantized);
                DSPDHelpers.ReplaceAccessorWithObjectConstant(diagram, "pinc_in", constantPhaseIncrementInput, this.DDSNode.InternalPhaseIncrementType);
            }

            //Execution Time
            var feedbackDelayNode = diagram.Nodes.OfType<FeedbackInputNode>().First();
            // First throws if the template has no FeedbackInputNode. The delay is one less than
            // the actor's execution time, so an execution time of 8 gives a delay of 7.
            feedbackDelayNode.Delay = DspDiagramDfirUtilities.GetActorAttributes(DDSNode).ExecutionTime.SingleValue - 1;

            //Zero out Array constant.  Array is already hardcoded to False and Boolean Array to Number is used
            DSPDHelpers.ReplaceAccessorWithObjectConstant(diagram, "Array", false, PFTypes.Boolean);

            //create temporary types that are byte-aligned
            ValriTor phaseOffsetAlignmentType = AxiInterfaceUtilities.CreateByteAlignmentFxpType(this.DDSNode.InternalPhaseOffsetType);
            // Both temporary types are derived from the internal fixed-point types so that they
            // match the byte-rounded widths packed into the phase input port.
            ValriTor phaseIncrementAlignmentType = AxiInterfaceUtilities.CreateByteAlignmentFxpType(this.DDSNode.InternalPhaseIncrementType);

            //set these accessor default values to made sure they are replaced by node connections
            DSPDHelpers.ReplaceAccessorWithObjectConstant(diagram, "packaged poff type", phaseOffsetAlignmentType.CreateDefaultValue(), phaseOffsetAlignmentType);
            DSPDHelpers.ReplaceAccessorWithObjectConstant(diagram, "packaged pinc type", phaseIncrementAlignmentType.CreateDefaultValue(), phaseIncrementAlignmentType);
            // The split index is the output width rounded up to whole bytes, which is half the
            // m_axis_data_tdata width that ComponentPorts declares for the combined sine and
            // cosine data.
            DSPDHelpers.ReplaceAccessorWithObjectConstant(diagram, "split output index", AxiInterfaceUtilities.RoundUpToByteMultiple(this.DDSNode.OutputType.GetSizeOfTypeInBits()), PFTypes.Int32);
            foreach (var node in diagram.Nodes.OfType<BooleanArrayToNumberPrimitive>())
            {
                // Every BooleanArrayToNumberPrimitive in the template is forced to the node's
                // output type, so each unpacked half reads as a sine or cosine value of that type.
                node.NumberTerminal.OverrideUnsafe(this.DDSNode.OutputType);
            }
            
            var nodes = CreateComponentNode(diagram);

            // Clock enable and the phase-valid input are tied to true constants, so the core is
            // enabled and sees valid phase data on every cycle.
            WiringHelpers.WireTogether(nodes["aclken"], Constant.Create(diagram, true, PFTypes.Boolean).Terminals[0]);
            WiringHelpers.WireTogether(nodes["s_axis_phase_tvalid"], Constant.Create(diagram, true, PFTypes.Boolean).Terminals[0]);
            // These accessors are replaced with real wires to the IP's packed phase input and
            // packed sine/cosine output; the lookups throw if CreateComponentNode returned no such
            // port names.
            DSPDHelpers.ReplaceAccessorWithNodeConnection(diagram, "poff&pinc", nodes["s_axis_phase_tdata"]);
            DSPDHelpers.ReplaceAccessorWithNodeConnection(diagram, "sine&cosine data out", nodes["m_axis_data_tdata"]);

            return xilinxDdsDfir;
        }

        internal Dictionary<string, string> BuildParameterDictionary()
        {
            var parameterDictionary = new Dictionary<string, string>();
            // Replace changes every "DDS" in the node's component name to "DDS6". Only the name,
            // frequency resolution, noise shaping, output width and phase width come from the
            // node; every other entry is fixed.
            parameterDictionary.SetString("component_name", this.DDSNode.ComponentName.Replace("DDS", "DDS6"));
            parameterDictionary.SetDouble("frequency_resolution", this.DDSNode.FrequencyResolution);
            parameterDictionary.SetString("noise_shaping", this.DDSNode.NoiseShapingMode.ToString());
            parameterDictionary.SetInt("output_width", (int)this.DDSNode.OutputWidth);
            parameterDictionary.SetInt("phase_width", (int)this.DDSNode.PhaseWidth);
            parameterDictionary.SetString("partspresent", "Phase_Generator_and_SIN_COS_LUT");
            parameterDictionary.SetInt("dds_clock_rate", 100);
            parameterDictionary.SetInt("channels", 1);
            parameterDictionary.SetString("mode_of_operation", "standard");
            parameterDictionary.SetInt("modulus", 9);
            parameterDictionary.SetString("parameter_entry", "Hardware_Parameters");
            // Streaming phase increment and offset match the single s_axis_phase_tdata port that
            // carries both values. Sine_and_Cosine output matches the double-width data output
            // port.
            parameterDictionary.SetString("phase_increment", "Streaming");
            parameterDictionary.SetBool("resync", false);
            parameterDictionary.SetString("phase_offset", "Streaming");
            parameterDictionary.SetString("output_selection", "Sine_and_Cosine");
            parameterDictionary.SetBool("negative_sine", false);
            parameterDictionary.SetBool("negative_cosine", false);
            parameterDictionary.SetString("amplitude_mode", "Unit_Circle");
            parameterDictionary.SetString("memory_type", "Auto");
            parameterDictionary.SetString("optimization_goal", "Speed");
            parameterDictionary.SetString("dsp48_use", "Maximal");
            parameterDictionary.SetBool("has_phase_out", false);
            parameterDictionary.SetString("data_has_tlast", "Not_Required");
            parameterDictionary.SetBool("has_tready", false);
            parameterDictionary.SetString("s_phase_has_tuser", "Not_Required");
            parameterDictionary.SetInt("s_phase_tuser_width", 1);
            parameterDictionary.SetString("m_data_has_tuser", "Not_Required");
            parameterDictionary.SetString("m_phase_has_tuser", "Not_Required");
            parameterDictionary.SetString("s_config_sync_mode", "On_Vector");
            parameterDictionary.SetString("output_form", "Twos_Complement");
            parameterDictionary.SetString("latency_configuration", "Auto");
            parameterDictionary.SetInt("latency", 6);
            // Clock enable is on while reset and tready are off, which matches ComponentPorts: it
            // declares aclken but no reset or ready port.
            parameterDictionary.SetBool("has_aresetn", false);
            parameterDictionary.SetBool("has_aclken", true);
            parameterDictionary.SetInt("output_frequency1", 0);
            parameterDictionary.SetInt("pinc1", 0);
            parameterDictionary.SetInt("phase_offset_angles1", 0);
            parameterDictionary.SetInt("poff1", 0);
            parameterDictionary.SetBool("por_mode", false);
            parameterDictionary.SetString("gui_behaviour", "Coregen");
            parameterDictionary.SetBool("explicit_period", false);
            parameterDictionary.SetInt("period", 1);

            return parameterDictionary;
        }

        /// <summary>
        /// Builds a new port list on each access. Phase input width is the byte-rounded increment
        /// width plus the byte-rounded offset width; if each rounds to 24 bits, the input is 48
        /// bits. Output width is twice the byte-rounded output width.
        /// </summary>
        private IEnumerable<XilinxIPComponentPort> ComponentPorts
        {
            get
            {
                var xilinxIPPorts = new List<XilinxIPComponentPort>();

                xilinxIPPorts.Add(new XilinxIPComponentPort("aclk", PFTypes.Boolean, Direction.Input, IPXactPortClass.XilinxClock));
                xilinxIPPorts.Add(new XilinxIPComponentPort("aclken", PFTypes.Boolean, Direction.Input, IPXactPortClass.Reset));
                xilinxIPPorts.AddDataPort("m_axis_data_tvalid", PFTypes.Boolean, Direction.Output);
                xilinxIPPorts.AddDataPort("s_axis_phase_tvalid", PFTypes.Boolean, Direction.Input);

                int phaseInputSizeInBits = AxiInterfaceUtilities.RoundUpToByteMultiple(this.DDSNode.InternalPhaseIncrementType.GetSizeOfTypeInBits())
                                         + AxiInterfaceUtilities.RoundUpToByteMultiple(this.DDSNode.InternalPhaseOffsetType.GetSizeOfTypeInBits());
                int sinAndCosineOutputSizeInBits = AxiInterfaceUtilities.RoundUpToByteMultiple(this.DDSNode.OutputType.GetSizeOfTypeInBits()) * 2;

                ValriTor dfirInputPhaseDataType = PFTypes.Boolean.MakeFixedSizeArray(phaseInputSizeInBits);
                ValriTor dfirOutputSinCosDataType = PFTypes.Boolean.MakeFixedSizeArray(sinAndCosineOutputSizeInBits);

                xilinxIPPorts.AddDataPort("s_axis_phase_tdata", dfirInputPhaseDataType, Direction.Input);
                xilinxIPPorts.AddDataPort("m_axis_data_tdata", dfirOutputSinCosDataType, Direction.Output);

                return xilinxIPPorts;
            }
        }

        /// <summary>
        /// Declares the dds_compiler 6.0 component with the parameter names, the ports, and the
        /// actor's execution time and initiation interval. It then creates the node in the diagram,
        /// adds a constant for each parameter, and returns the port terminals keyed by port name.
        /// </summary>
        internal Dictionary<string, Terminal> CreateComponentNode(Diagram diagram)
        {
            var parameters = BuildParameterDictionary();

            var component = new XilinxIPComponent(new VLNV("xilinx.com", "ip", "dds_compiler", "6.0")
                                          , "DDS_Compiler"
                                          , parameters.Keys
                                          , ComponentPorts
                                          , DspDiagramDfirUtilities.GetActorAttributes(this.DDSNode).ExecutionTime.SingleValue
                                          , DspDiagramDfirUtilities.GetActorAttributes(this.DDSNode).InitiationInterval.SingleValue);

            var xilinxDdsInvokeNode = XilinxIPComponentNode.Create(diagram, component);

            // parameter constants
            xilinxDdsInvokeNode.CreateParameterConstants(parameters);
            // The parameter count is passed along with the port list, so the parameter terminals
            // created above are kept apart from the named port terminals.
            return XilinxIPNodeHelpers.BuildTerminalDictionary(xilinxDdsInvokeNode, parameters.Count(), ComponentPorts);
        }
	}

	/// <summary>
	/// Supplies the DDS6 core type id and the name of the Tcl procedure that reports latency to the
	/// shared DDS Tcl task logic.
	/// </summary>
	internal class DDS6TclTaskHelper : DDSTclTaskHelper
	{
		public DDS6TclTaskHelper(DDSNode dfirNode, DeviceCharacteristics targetInfo)
			: base(dfirNode, targetInfo)
		{
		}

		public override string CoreTypeId
		{
			get { return "DDS6"; }
		}

        protected override string TclProcessGetLatency
        {
            get { return "NI_DSPD_DDS6::GetLatency"; }
        }
	}

	#pragma warning restore 0067
}
