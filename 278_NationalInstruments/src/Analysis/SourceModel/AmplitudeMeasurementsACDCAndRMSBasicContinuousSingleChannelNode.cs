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
    [NationalInstruments.SourceModel.ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Basic Continuous")]
    public sealed class AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {   
        #region Generated Code

        /// <summary>
        /// Serialized element name; saved diagrams are matched to this class through the factory
        /// attribute, so changing it breaks loading of existing files.
        /// </summary>
        internal const string ElementName = "AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannel";

        /// <summary>
        /// Constructor
        /// </summary>
        public AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode() : base()
        {
			// Target names the single-waveform continuous routine; the two literals join into one
			// qualified name before parsing.
			Target = QualifiedName.Parse (LocalizationHelpers.NotLocalized ("NI::Analysis::Measurement::AC DC and RMS " +
            		"(basic continuous)(Wfm).gvi"));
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
		/// Create a Amplitude and Level Measurements->AC DC and RMS (basic continuous)(Wfm).gvi instance.
		/// </summary>
		/// <param name="elementCreateInfo">Class containing the information that should be used to create the node.</param>
		/// <returns>Amplitude and Level Measurements->AC DC and RMS (basic continuous)(Wfm).gvi instance</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Saved-diagram loading enters here instead of the constructor, so all terminal setup
			// sits in Init.
			AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode elem = new AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode();

			elem.Init(elementCreateInfo);

			return elem;
		}

		/// <summary>
		/// Initializes this node.
		/// </summary>
		/// <param name="elementCreateInfo">Class containing the information that should be used to create the node.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
		    // Base initialization comes before any terminal is added as a component.
		    base.Init(elementCreateInfo);
			
		//Add the terminals
            var terminal_L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0",
            	new SMPoint(0F, 5F));
            // Single waveform in, so AC, DC and RMS below are scalar doubles rather than arrays.
            terminal_L0.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_L0);
		
            // Averaging type and window type use shared analysis typedefs, so their allowed values
            // come from those definitions, not from this class.
            var terminal_L1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AveragingType, "L1",
            	new SMPoint(0F, 15F));
            terminal_L1.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_L1);
		
            var terminal_L2 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AveragingWindowType, "L2",
            	new SMPoint(0F, 25F));
            terminal_L2.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_L2);
		
            // T0 sits on the top edge at x 15, apart from the left-edge inputs; its alias is the
            // reset terminal.
            var terminal_T0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0",
            	new SMPoint(15F, 0F));
            terminal_T0.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_T0);
		
            var terminal_R0 = new NodeTerminal(Direction.Output, PFTypes.Double, "R0",
            	new SMPoint(50F, 5F));
            terminal_R0.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_R0);
		
            var terminal_R1 = new NodeTerminal(Direction.Output, PFTypes.Double, "R1",
            	new SMPoint(50F, 15F));
            terminal_R1.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_R1);
		
            var terminal_R2 = new NodeTerminal(Direction.Output, PFTypes.Double, "R2",
            	new SMPoint(50F, 25F));
            terminal_R2.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_R2);
		
            // Error terminals sit at y 45, leaving the y 35 row empty on both sides.
            var terminal_L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4",
            	new SMPoint(0F, 45F));
            terminal_L4.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_L4);
		
            var terminal_R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4",
            	new SMPoint(50F, 45F));
            terminal_R4.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_R4);
		
			// Layout runs only after all nine terminals are added, so the signature sees the full
			// set.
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
                // Identifier-only match: a terminal parsed from XML replaces the default one with
                // the same identifier, so each identifier appears once.
                Terminal siblingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (siblingTerminal != null)
                {
                    //If there is already one in the Connectable the default conpane creator made it, and we now have a better parse from the Xml
                    RemoveComponent(siblingTerminal);
                }
            }
            
            // Components that are not terminals, and terminals with no match, are added unchanged.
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
            // The compiler node is built from this node and the terminal info; the helper is not
            // passed on.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode(this, null, terminalInfo);
        }
		#endregion
        
        #endregion
        
        #region Terminal Names

        //Consider the translation glossary if updating the COM interface is required for any COM clients
        static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// The name of the signal terminal on the connector pane.
        /// </summary>
		public const string SignalTerminalName = "signal";
        
        /// <summary>
        /// The name of the averaging type terminal on the connector pane.
        /// </summary>
		public const string AveragingTypeTerminalName = "averaging type";
        
        /// <summary>
        /// The name of the window type terminal on the connector pane.
        /// </summary>
		public const string WindowTypeTerminalName = "window type";
        
        /// <summary>
        /// The name of the reset terminal on the connector pane.
        /// </summary>
		public const string ResetTerminalName = "reset";
        
        /// <summary>
        /// The name of the AC value terminal on the connector pane.
        /// </summary>
		public const string ACValueTerminalName = "AC value";
        
        /// <summary>
        /// The name of the DC value terminal on the connector pane.
        /// </summary>
		public const string DCValueTerminalName = "DC value";
        
        /// <summary>
        /// The name of the RMS value terminal on the connector pane.
        /// </summary>
		public const string RMSValueTerminalName = "RMS value";
        
        /// <summary>
        /// The name of the error in terminal on the connector pane.
        /// </summary>
		public const string ErrorInTerminalName = "error in";
        
        /// <summary>
        /// The name of the error out terminal on the connector pane.
        /// </summary>
		public const string ErrorOutTerminalName = "error out";
        
		/// <summary>
		/// Gets the default terminal index aliases.
		/// </summary>
		/// <value>The default terminal index aliases.</value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
					_terminalAliases = new Dictionary<string, string>();
					// Keys must match the identifiers used in Init exactly; a mismatch leaves that
					// terminal without an alias.
					_terminalAliases["L0"] = SignalTerminalName;
					_terminalAliases["L1"] = AveragingTypeTerminalName;
					_terminalAliases["L2"] = WindowTypeTerminalName;
					_terminalAliases["T0"] = ResetTerminalName;
					_terminalAliases["R0"] = ACValueTerminalName;
					_terminalAliases["R1"] = DCValueTerminalName;
					_terminalAliases["R2"] = RMSValueTerminalName;
					_terminalAliases["L4"] = ErrorInTerminalName;
					_terminalAliases["R4"] = ErrorOutTerminalName;
                }
                return _terminalAliases;
            }
        }
        #endregion

        /// <summary>
        /// Function identifier uses single colons, while Target uses double-colon qualified-name
        /// syntax.
        /// </summary>
        internal static readonly string FunctionIdentifier  =
            LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:AC DC and RMS (basic continuous)(Wfm).gvi");
    }
}
