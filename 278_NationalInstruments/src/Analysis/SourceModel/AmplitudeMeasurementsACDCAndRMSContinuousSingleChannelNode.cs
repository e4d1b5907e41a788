/*
 * Defines a block-diagram node for the continuous AC, DC and RMS measurement on a double analog
 * waveform. It covers how the node is created from XML, which terminals it exposes, and how it
 * becomes a compiler node. The XML factory builds an instance and calls Init, which adds eleven
 * terminals with fixed identifiers and positions and then lays out the call. Terminals parsed
 * afterwards replace any default terminal with the same identifier. BuildDfirNode hands the node
 * to its compilation counterpart, and the static alias map turns each terminal identifier into the
 * display name declared by the constants.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler;
using System.Collections.Generic;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// <p>Calculates the alternating current (AC), direct current (DC), and root mean square (RMS) of a signal. The AC, DC, and RMS values are computed over a time interval specified by the averaging time input.</p>
    /// <note>Refer to the<i> Advanced Analysis VI Reference Help</i> for more information about the advanced signal processing VIs.</note>
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Continuous")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
    
        /// <summary>
        /// XML element local name. The same constant feeds XmlElementName and the parser factory
        /// attribute, so a saved node is read back through Create.
        /// </summary>
        internal const string ElementName = "AmplitudeMeasurementsACDCAndRMSContinuousSingleChannel";
        /// <summary>
        /// Identifier of the measurement function in colon-separated form; the constructor parses a
        /// double-colon form of the same path into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:AC DC and RMS (continuous)(Wfm).gvi".NotLocalized();
        /// <summary>
        /// Display names for the terminals. GetTerminalAliases maps identifiers to these strings,
        /// so changing one changes what the alias lookup returns.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string AveragingTypeTerminalName = "averaging type";
        public const string AveragingTimeTerminalName = "averaging time";
        public const string AveragingControlTerminalName = "averaging control";
        public const string ResetTerminalName = "reset";
        public const string ACValueTerminalName = "AC value";
        public const string DCValueTerminalName = "DC value";
        public const string RMSValueTerminalName = "RMS value";
        public const string ErrorInTerminalName = "error in";
        public const string DataReadyTerminalName = "data ready";
        public const string ErrorOutTerminalName = "error out";
    				/// <summary>
    				/// Lazily filled cache shared by all instances of this class; it stays null
    				/// until GetTerminalAliases is first read.
    				/// </summary>
    				private static IDictionary<string, string> _terminalAliases;

        /// <summary>Initializes the <see cref="AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode"/> object.</summary>
        public AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode()
        {
    				// Set on every construction, including instances made by Create, before Init
    				// adds any terminals.
    				Target = QualifiedName.Parse("NI::Analysis::Measurement::AC DC and RMS (continuous)(Wfm).gvi".NotLocalized());
        }
    
        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// XML parser factory method for <see cref="AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo" config="unused">XML data used to create the element.</param>
        /// <config additionalArgument="Info">The context information used to create <see cref="AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode"/>.</config>
        /// <returns>Returns the element that is created.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Construct first so Target is set, then let Init add the terminal set; Create returns
            // the node holding all eleven default terminals.
            var newInstance = new AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode();
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }
        
        /// <inheritdoc />
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first, and the terminals below are added afterwards in a
            // fixed order.
            base.Init(elementCreateInfo);

            // Only the signal terminal is Required; every other terminal here is Optional. Input
            // identifiers beginning with L sit at x 0 and step down 10 units: L0 at y 5, L1 at 15,
            // L2 at 25, L3 at 35, L4 at 45.
            var signal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
    				signal.Usage = TerminalUsage.Required;
    				AddComponent(signal);

            var averagingType = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AveragingType, "L1", new SMPoint(0, 15));
    				averagingType.Usage = TerminalUsage.Optional;
    				AddComponent(averagingType);

            var averagingTime = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
    				averagingTime.Usage = TerminalUsage.Optional;
    				AddComponent(averagingTime);

            var averagingControl = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AveragingControl, "L3", new SMPoint(0, 35));
    				averagingControl.Usage = TerminalUsage.Optional;
    				AddComponent(averagingControl);

            // Terminals with T identifiers sit on y 0, with reset at x 15 and data ready (T2) at x
            // 35.
            var reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
    				reset.Usage = TerminalUsage.Optional;
    				AddComponent(reset);

            // Outputs with R identifiers sit at x 50 and mirror the input rows, so AC value R0
            // lines up with signal L0 at y 5 and error out R4 with error in L4 at y 45. The three
            // measurement outputs use the same waveform type as the signal input.
            var aCValue = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
    				aCValue.Usage = TerminalUsage.Optional;
    				AddComponent(aCValue);

            var dCValue = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R1", new SMPoint(50, 15));
    				dCValue.Usage = TerminalUsage.Optional;
    				AddComponent(dCValue);

            var rMSValue = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R2", new SMPoint(50, 25));
    				rMSValue.Usage = TerminalUsage.Optional;
    				AddComponent(rMSValue);

            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
    				errorIn.Usage = TerminalUsage.Optional;
    				AddComponent(errorIn);

            var dataReady = new NodeTerminal(Direction.Output, PFTypes.Boolean, "T2", new SMPoint(35, 0));
    				dataReady.Usage = TerminalUsage.Optional;
    				AddComponent(dataReady);

            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
    				errorOut.Usage = TerminalUsage.Optional;
    				AddComponent(errorOut);

    				// Called once, after the last terminal is added, so layout runs over the
    				// complete terminal set.
    				LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

    				/// <summary>
    				/// Keeps one terminal per identifier when saved content is parsed. A terminal
    				/// already on the node with the same TerminalIdentifier, such as the default L0
    				/// created by Init, is removed before the parsed one is added. Components that
    				/// are not terminals, and terminals with no match, go straight to the base.
    				/// </summary>
    				protected override void AddParsedComponent(Element component)
    				{
    					var parsedTerminal = component as NodeTerminal;
    					if (parsedTerminal != null)
    					{
    						var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
    						if (existingTerminal != null)
    						{
    							RemoveComponent(existingTerminal);
    						}
    					}
    					base.AddParsedComponent(component);
    				}
    
        /// <inheritdoc />
        public Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compilation-side node of the same class name from this source node and
            // the plugin terminal information.
            return new Restricted.LabVIEW.Analysis.Compilation.AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode(this, null, terminalInfo);
        }
        	/// <summary>
        	/// Gets the terminal ids to pf names dictionary.
        	/// </summary>
        	public static IDictionary<string, string> GetTerminalAliases
        	{
    			get
                {
        			// The first read allocates and fills the dictionary; later reads skip this
        			// block and return the same instance. Keys are the identifiers passed to
        			// NodeTerminal in Init, so for example "R2" yields "RMS value".
        			if(_terminalAliases == null)
        			{
            			_terminalAliases = new Dictionary<string, string>();
    				_terminalAliases["L0"] = SignalTerminalName;
    				_terminalAliases["L1"] = AveragingTypeTerminalName;
    				_terminalAliases["L2"] = AveragingTimeTerminalName;
    				_terminalAliases["L3"] = AveragingControlTerminalName;
    				_terminalAliases["T0"] = ResetTerminalName;
    				_terminalAliases["R0"] = ACValueTerminalName;
    				_terminalAliases["R1"] = DCValueTerminalName;
    				_terminalAliases["R2"] = RMSValueTerminalName;
    				_terminalAliases["L4"] = ErrorInTerminalName;
    				_terminalAliases["T2"] = DataReadyTerminalName;
    				_terminalAliases["R4"] = ErrorOutTerminalName;
        			}
                    return _terminalAliases;
    			}
        	}
    }
}
