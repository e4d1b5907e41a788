/*
 * Defines the block-diagram node for the running AC, DC and RMS measurement on a scalar double,
 * with a sample length input in place of averaging controls. Create constructs the node, whose
 * constructor sets Target, and then calls Init to add eight terminals at fixed positions before
 * laying out the call. Terminals read from saved XML replace defaults that have the same
 * identifier. BuildDfirNode passes the node to its compilation counterpart, and the static alias
 * map links identifiers to display names written inline.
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
    /// <p>Calculates the alternating current (AC), direct current (DC), and root mean square (RMS) of a scalar signal. This VI performs a running calculation of the signal value.</p>
    /// <note>Refer to the<i> Advanced Analysis VI Reference Help</i> for more information about the advanced signal processing VIs.</note>
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Single-shot")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
    
        /// <summary>
        /// Element local name shared by XmlElementName and the XmlParserFactoryMethod attribute,
        /// which ties saving and loading of this node together.
        /// </summary>
        internal const string ElementName = "AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBL";
        /// <summary>
        /// Identifier of the scalar measurement function in colon form; Target holds the same path
        /// parsed from its double-colon form.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:AC DC and RMS (Scalar DBL).gvi".NotLocalized();
    				/// <summary>
    				/// Cache for the alias map, common to every instance and null until first
    				/// requested.
    				/// </summary>
    				private static IDictionary<string, string> _terminalAliases;

        /// <summary>Initializes the <see cref="AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode"/> object.</summary>
        public AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode()
        {
    				Target = QualifiedName.Parse("NI::Analysis::Measurement::AC DC and RMS (Scalar DBL).gvi".NotLocalized());
        }
    
        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// XML parser factory method for <see cref="AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo" config="unused">XML data used to create the element.</param>
        /// <config additionalArgument="Info">The context information used to create <see cref="AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode"/>.</config>
        /// <returns>Returns the element that is created.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Create runs the constructor and then Init. After this the node holds the eight
            // default terminals, which parsed terminals may later replace.
            var newInstance = new AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode();
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }
        
        /// <inheritdoc />
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // The scalar input is a plain Double and the only Required terminal. The outputs below
            // are also Double, so this node takes and returns single values rather than waveforms.
            var signal = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
    				signal.Usage = TerminalUsage.Required;
    				AddComponent(signal);

            // Sample length is an Int32 at L1 (0, 15), and error in keeps L4 at (0, 45), so the
            // left edge uses rows 5, 15 and 45.
            var sampleLength = new NodeTerminal(Direction.Input, PFTypes.Int32, "L1", new SMPoint(0, 15));
    				sampleLength.Usage = TerminalUsage.Optional;
    				AddComponent(sampleLength);

            // Reset is the only top-edge terminal here, at (15, 0).
            var reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
    				reset.Usage = TerminalUsage.Optional;
    				AddComponent(reset);

            // Outputs sit at x 50 on the same rows as the inputs: R0 at y 5, R1 at 15, R2 at 25,
            // and error out R4 at 45.
            var aCValue = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5));
    				aCValue.Usage = TerminalUsage.Optional;
    				AddComponent(aCValue);

            var dCValue = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15));
    				dCValue.Usage = TerminalUsage.Optional;
    				AddComponent(dCValue);

            var rMSValue = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25));
    				rMSValue.Usage = TerminalUsage.Optional;
    				AddComponent(rMSValue);

            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
    				errorIn.Usage = TerminalUsage.Optional;
    				AddComponent(errorIn);

            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
    				errorOut.Usage = TerminalUsage.Optional;
    				AddComponent(errorOut);

    				// Runs once after all terminals are added so the layout covers the full set.
    				LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

    				/// <summary>
    				/// Removes any existing terminal whose TerminalIdentifier equals the parsed one
    				/// before handing the component to the base. Loading a saved R0 therefore
    				/// replaces the default R0 instead of adding a second one. Non-terminal
    				/// components skip the check.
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
            // Creates the compilation node of the same name from this node and the plugin terminal
            // information.
            return new Restricted.LabVIEW.Analysis.Compilation.AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode(this, null, terminalInfo);
        }
        	/// <summary>
        	/// Gets the terminal ids to pf names dictionary.
        	/// </summary>
        	public static IDictionary<string, string> GetTerminalAliases
        	{
    			get
                {
        			// Filled once on first access and reused afterwards. The names here are
        			// literals rather than constants, so they must be kept in step with the
        			// identifiers used in Init by hand; for example "L1" yields "sample length".
        			if(_terminalAliases == null)
        			{
            			_terminalAliases = new Dictionary<string, string>();
    				_terminalAliases["L0"] = "signal";
    				_terminalAliases["L1"] = "sample length";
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
    }
}
