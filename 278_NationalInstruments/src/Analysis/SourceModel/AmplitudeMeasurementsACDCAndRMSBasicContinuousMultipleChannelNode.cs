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
    public sealed class AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {   
        #region Generated Code

        /// <summary>
        /// Serialized element name; changing it stops saved diagrams from mapping to this class.
        /// </summary>
        internal const string ElementName = "AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannel";

        /// <summary>
        /// Constructor
        /// </summary>
        public AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode() : base()
        {
			// Target names the multiple-waveform continuous routine; both literals form one
			// qualified name.
			Target = QualifiedName.Parse (LocalizationHelpers.NotLocalized ("NI::Analysis::Measurement::AC DC and RMS " +
            		"(basic continuous)(Wfms).gvi"));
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
		/// Create a Amplitude and Level Measurements->AC DC and RMS (basic continuous)(Wfms).gvi instance.
		/// </summary>
		/// <param name="elementCreateInfo">Class containing the information that should be used to create the node.</param>
		/// <returns>Amplitude and Level Measurements->AC DC and RMS (basic continuous)(Wfms).gvi instance</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Saved-diagram loading enters here instead of the constructor, so setup is done in
			// Init.
			AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode elem = new AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode();

			elem.Init(elementCreateInfo);

			return elem;
		}

		/// <summary>
		/// Initializes this node.
		/// </summary>
		/// <param name="elementCreateInfo">Class containing the information that should be used to create the node.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
		    // Base initialization must run before terminals are attached.
		    base.Init(elementCreateInfo);
			
		//Add the terminals
            var terminal_L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0",
            	new SMPoint(0F, 5F));
            // Waveform array input, one element per channel; the AC, DC and RMS outputs are
            // matching per-channel arrays.
            terminal_L0.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_L0);
		
            // Averaging and window settings use shared typedefs and take one setting for all
            // channels.
            var terminal_L1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AveragingType, "L1",
            	new SMPoint(0F, 15F));
            terminal_L1.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_L1);
		
            var terminal_L2 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AveragingWindowType, "L2",
            	new SMPoint(0F, 25F));
            terminal_L2.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_L2);
		
            // Reset sits on the top edge, the same position as in the single-channel continuous
            // node.
            var terminal_T0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0",
            	new SMPoint(15F, 0F));
            terminal_T0.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_T0);
		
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
		
            var terminal_L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4",
            	new SMPoint(0F, 45F));
            terminal_L4.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_L4);
		
            var terminal_R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4",
            	new SMPoint(50F, 45F));
            terminal_R4.Usage = TerminalUsage.Optional;
		    base.AddComponent(terminal_R4);
		
			// Layout happens once, after the full terminal set is in place.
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
                // A terminal read from XML replaces the Init-created one with the same identifier,
                // keeping identifiers unique.
                Terminal siblingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (siblingTerminal != null)
                {
                    //If there is already one in the Connectable the default conpane creator made it, and we now have a better parse from the Xml
                    RemoveComponent(siblingTerminal);
                }
            }
            
            // Other components go straight to the base.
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
            // The helper is not used; only this node and the terminal info go to the compiler
            // node.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode(this, null, terminalInfo);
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
                // Lazily built, shared across instances, and unlocked; a race can only produce
                // equal dictionaries.
                if (_terminalAliases == null)
                {
					_terminalAliases = new Dictionary<string, string>();
					// Literal names here must stay in step with the named constants in the
					// single-channel continuous node, which has no shared source for them.
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "averaging type";
					_terminalAliases["L2"] = "window type";
					_terminalAliases["T0"] = "reset";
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
        /// Single-colon identifier, distinct from the double-colon Target path.
        /// </summary>
        internal static readonly string FunctionIdentifier  =
            LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:AC DC and RMS (basic continuous)(Wfms).gvi");
    }
}
