using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;

using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Export Overload Information
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Single-shot")]
    public sealed class AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {   
        #region Generated Code

        /// <summary>
        /// Serialized element name; saved diagrams are matched to this class by it through the
        /// factory attribute below, so renaming it leaves older files unable to load this node.
        /// </summary>
        internal const string ElementName = "AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannel";

        /// <summary>
        /// Constructor
        /// </summary>
        public AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode() : base()
        {
			// Target names the multiple-waveform single-shot routine this node calls; the string
			// is split across two literals but is parsed as one qualified name.
			Target = QualifiedName.Parse (LocalizationHelpers.NotLocalized ("NI::Analysis::Measurement::AC DC and RMS " +
            		"(single-shot)(Wfms).gvi"));
        }
        
        /// <summary>
        /// XML element name.
        /// </summary>
        public override XName XmlElementName 
        {
            get {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

		/// <summary>
		/// Create a Amplitude and Level Measurements->AC DC and RMS (single-shot)(Wfms).gvi instance.
		/// </summary>
		/// <param name="elementCreateInfo">Class containing the information that should be used to create the node.</param>
		/// <returns>Amplitude and Level Measurements->AC DC and RMS (single-shot)(Wfms).gvi instance</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Saved-diagram loading enters here instead of the constructor, so terminal setup
			// lives in Init and runs for both paths.
			AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode elem = new AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode();

			elem.Init(elementCreateInfo);

			return elem;
		}

		/// <summary>
		/// Initializes this node.
		/// </summary>
		/// <param name="elementCreateInfo">Class containing the information that should be used to create the node.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
		    // Base initialization has to finish before terminals are added, because the terminals
		    // are attached as components of the initialized node.
		    base.Init(elementCreateInfo);
			
		//Add the terminals
            var terminal_L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0",
            	new SMPoint(0F, 5F));
            // Input is an array of waveforms, one per channel, and each output below is an array
            // holding one value per channel.
            terminal_L0.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_L0);
		
            var terminal_R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0",
            	new SMPoint(50F, 5F));
            terminal_R0.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_R0);
		
            var terminal_R1 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1",
            	new SMPoint(50F, 15F));
            terminal_R1.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_R1);
		
            var terminal_R2 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R2",
            	new SMPoint(50F, 25F));
            terminal_R2.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_R2);
		
            // Marked as an output usage though its direction is input; the identifiers and
            // positions, not the usage, are what the aliases and saved terminals key on.
            var terminal_L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4",
            	new SMPoint(0F, 45F));
            terminal_L4.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_L4);
		
            var terminal_R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4",
            	new SMPoint(50F, 45F));
            terminal_R4.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_R4);
		
			// Layout runs once, after every terminal exists, so the method-call signature covers
			// the complete set.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
        /// <summary>
        /// Add a parsed logical component to this connectable.
        /// </summary>
        /// <param name="component">Component to add.</param>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Match is by terminal identifier only; a saved terminal replaces the one Init
                // created with the same identifier, keeping one terminal per identifier.
                Terminal siblingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (siblingTerminal != null)
                {
                    //If there is already one in the Connectable the default conpane creator made it, and we now have a better parse from the Xml
                    RemoveComponent(siblingTerminal);
                }
            }
            
            // Non-terminal components and terminals with no match pass straight to the base
            // unchanged.
            base.AddParsedComponent(component);
        }

		#region IDfirBuilderNodeProvider Implementation

		/// <summary>
		/// Build the Dfir node.
		/// </summary>
		/// <param name="terminalInfo">Information about the terminals on the node.</param>
		/// <param name="helper"><see cref="IPluginNodeDfirBuilderHelper"/> that can be used to help build the node in the Dfir.</param>
        /// <returns>node.</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node receives this source node and the terminal info; the helper
            // argument is not used here.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode(this, null, terminalInfo);
        }
		#endregion
        
        #endregion
        
        #region Terminal Names

        //Consider the translation glossary if updating the COM interface is required for any COM clients
        static IDictionary<string, string> _terminalAliases;
        
		/// <summary>
		/// Gets the default terminal index aliases.
		/// </summary>
		/// <value>The default terminal index aliases.</value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built lazily on first read and cached for the process; the check is not locked,
                // so concurrent first reads may each build a dictionary, with identical contents.
                if (_terminalAliases == null)
                {
					_terminalAliases = new Dictionary<string, string>();
					// Keys must equal the identifiers passed to NodeTerminal in Init; L1 through
					// L3 and R3 are absent because this node declares no such terminals.
					_terminalAliases["L0"] = "signal";
					_terminalAliases["R0"] = "AC value";
					_terminalAliases["R1"] = "DC value";
					_terminalAliases["R2"] = "RMS value";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }
        #endregion

        /// <summary>
        /// Function identifier uses single colons, unlike the double-colon Target path in the
        /// constructor.
        /// </summary>
        internal static readonly string FunctionIdentifier  =
            LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:AC DC and RMS (single-shot)(Wfms).gvi");
    }
}
