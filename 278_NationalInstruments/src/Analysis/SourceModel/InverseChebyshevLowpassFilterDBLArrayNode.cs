/*
 * Defines a node for one-dimensional double arrays with a fixed signature. Init, called from the
 * parser factory Create, adds nine terminals in code, marks only L0 as required, and then lays out
 * the node. On load, AddParsedComponent makes each stored terminal replace the code-built terminal
 * that has the same identifier. BuildDfirNode supplies the compile-time counterpart from the
 * compilation namespace. GetTerminalAliases builds its identifier-to-name dictionary once and
 * reuses it on every later read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using RestrictedAnalysisSMElements = NationalInstruments.Restricted.Analysis.SourceModel;
using RestrictedAnalysisCompilation = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using PublicElements = NationalInstruments.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// The export attributes match the other two classes exactly. This class differs from them in
    /// using DoubleArray1D for L0 and R0.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class InverseChebyshevLowpassFilterDBLArrayNode : RestrictedAnalysisSMElements.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XmlElementName and the factory attribute on Create share this name, which ties a saved
        /// element back to Create.
        /// </summary>
        internal const string ElementName = @"InverseChebyshevLowpassFilterDBLArray";

        /// <summary>
        /// The static constructor sets the readonly FunctionIdentifier once, before any member of
        /// the class is used.
        /// </summary>
        static InverseChebyshevLowpassFilterDBLArrayNode()
        {
            FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Inverse Chebyshev Lowpass Filter (DBL).gvi");            
        }
        
        /// <summary>
        /// Constructor
        /// </summary>  
        public InverseChebyshevLowpassFilterDBLArrayNode()
        {
			// This target uses double colons parsed into a QualifiedName, whereas
			// FunctionIdentifier keeps single colons as a plain string.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Inverse Chebyshev Lowpass Filter (DBL).gvi"));
        }

        /// <summary>
        /// Gets the XName for this element.
        /// </summary>
        public override XName XmlElementName { get; } = XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static InverseChebyshevLowpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new InverseChebyshevLowpassFilterDBLArrayNode();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Terminals are added only after base.Init has run, each one with a direction, a type, an
        /// identifier and a position.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // L0 is Required and the other eight terminals are Optional. L0 and R0 are double
            // arrays, and the remaining terminals carry a double, Int32, Boolean or error type.
            NodeTerminal temp_L0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, DataTypes.PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5));
            temp_L0.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
            AddComponent(temp_L0);

            NodeTerminal temp_L1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, DataTypes.PFTypes.Double, "L1", new SMPoint(0, 15));
            temp_L1.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(temp_L1);

            NodeTerminal temp_L3 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, DataTypes.PFTypes.Int32, "L3", new SMPoint(0, 35));
            temp_L3.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(temp_L3);

            NodeTerminal temp_T0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, DataTypes.PFTypes.Boolean, "T0", new SMPoint(15, 0));
            temp_T0.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(temp_T0);

            // Both outputs, R0 and R4, sit at x 50. Each shares its y with an input: 5 with L0 and
            // 45 with L4.
            NodeTerminal temp_R0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
            temp_R0.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(temp_R0);

            NodeTerminal temp_B0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, DataTypes.PFTypes.Double, "B0", new SMPoint(15, 50));
            temp_B0.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(temp_B0);

            NodeTerminal temp_L4 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, DataTypes.PFTypes.Error, "L4", new SMPoint(0, 45));
            temp_L4.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(temp_L4);

            NodeTerminal temp_R4 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, DataTypes.PFTypes.Error, "R4", new SMPoint(50, 45));
            temp_R4.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(temp_R4);

            NodeTerminal temp_B2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, DataTypes.PFTypes.Double, "B2", new SMPoint(35, 50));
            temp_B2.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(temp_B2);

            // The layout runs after the last AddComponent, so all nine terminals are placed
            // together.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// When loading, a stored NodeTerminal removes any existing terminal with the same
        /// TerminalIdentifier before it is added. For example, a saved "L3" takes the place of the
        /// "L3" built in Init instead of sitting beside it.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // If no terminal matches, FirstOrDefault returns null and the parsed terminal is
                // simply added.
                Terminal existing = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existing != null)
                {
                    RemoveComponent(existing);
                }
            }
            // Every component, whether or not it is a terminal, ends up in
            // base.AddParsedComponent.
            base.AddParsedComponent(component);
        }

        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compile-time node is built from this element and terminalInfo.
            return new RestrictedAnalysisCompilation.InverseChebyshevLowpassFilterDBLArrayNode(this, null, terminalInfo);
        }
        
        /// <summary>
        /// Terminal aliases       
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
			{
				// The dictionary is filled in a local variable and stored only after all nine
				// entries are in. The field therefore goes straight from null to the complete map,
				// and later reads return that same instance.
				if(terminalAliases == null)
				{
					var aliases = new Dictionary<string, string>();
					aliases["L0"] = "signal";
					aliases["L1"] = "cutoff frequency";
					aliases["L3"] = "order";
					aliases["T0"] = "reset";
					aliases["R0"] = "filtered signal";
					aliases["B0"] = "sampling frequency";
					aliases["L4"] = "error in";
					aliases["R4"] = "error out";
					aliases["B2"] = "stopband attenuation";
					terminalAliases = aliases;
				}
				return terminalAliases;
			}
		}
				
		/// <summary>
		/// This field is null until the first read of GetTerminalAliases.
		/// </summary>
		static IDictionary<string, string> terminalAliases = null;
        /// <summary>
        /// It is set only by the static constructor.
        /// </summary>
        internal static readonly string FunctionIdentifier;               
    }
}
