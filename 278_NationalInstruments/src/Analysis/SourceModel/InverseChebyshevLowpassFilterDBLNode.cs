/*
 * Defines a scalar double variant of the node, where L0 and R0 each carry one Double instead of an
 * array. Create constructs the node and calls Init, which attaches nine terminals with fixed types
 * and positions, requires only L0, and then runs the layout. AddParsedComponent lets a terminal
 * read from a saved element replace the Init terminal with the same identifier. BuildDfirNode
 * produces the compile-time node, and a static dictionary, filled on first access, names each
 * terminal identifier.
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
    /// These attribute values are shared with the two array classes above, so the three differ only
    /// in the members below.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class InverseChebyshevLowpassFilterDBLNode : RestrictedAnalysisSMElements.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The Create factory attribute reuses this name, as does XmlElementName, so parsing an
        /// element with this name calls Create.
        /// </summary>
        internal const string ElementName = @"InverseChebyshevLowpassFilterDBL";

        /// <summary>
        /// FunctionIdentifier is static readonly, so this constructor is the only place it is given
        /// a value.
        /// </summary>
        static InverseChebyshevLowpassFilterDBLNode()
        {
            FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Inverse Chebyshev Lowpass Filter (Scalar DBL).gvi");            
        }
        
        /// <summary>
        /// Constructor
        /// </summary>  
        public InverseChebyshevLowpassFilterDBLNode()
        {
			// Each instance gets this Target in its constructor, before Create calls Init.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Inverse Chebyshev Lowpass Filter (Scalar DBL).gvi"));
        }

        /// <summary>
        /// Gets the XName for this element.
        /// </summary>
        public override XName XmlElementName { get; } = XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static InverseChebyshevLowpassFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new InverseChebyshevLowpassFilterDBLNode();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// The base class is initialized before any terminal is attached.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // L0 is the single Required terminal, and all the others are Optional. With Double
            // here and on R0, no terminal of this node takes an array.
            NodeTerminal temp_L0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, DataTypes.PFTypes.Double, "L0", new SMPoint(0, 5));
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

            // R0 is the Double output at (50, 5), on the same row as L0. The error pair L4 and R4
            // shares y 45 in the same way.
            NodeTerminal temp_R0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, DataTypes.PFTypes.Double, "R0", new SMPoint(50, 5));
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

            // The node is laid out once, after all nine terminals have been added.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Stored terminals replace the Init terminals they share an identifier with. For example,
        /// a parsed "T0" causes the existing "T0" to be removed, so the node never holds two
        /// terminals named "T0".
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A null result means no match, and the parsed terminal is added without removing
                // anything.
                Terminal existing = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existing != null)
                {
                    RemoveComponent(existing);
                }
            }
            // Non-terminal components reach this base call without any lookup.
            base.AddParsedComponent(component);
        }

        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The element and terminalInfo are passed to the matching compilation-namespace class.
            return new RestrictedAnalysisCompilation.InverseChebyshevLowpassFilterDBLNode(this, null, terminalInfo);
        }
        
        /// <summary>
        /// Terminal aliases       
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
			{
				// The null check makes the dictionary build once. Each later read returns the same
				// nine-entry map, in which, for example, "L3" maps to "order".
				if(terminalAliases == null)
				{
					terminalAliases = new Dictionary<string, string>();
					terminalAliases["L0"] = "signal";
					terminalAliases["L1"] = "cutoff frequency";
					terminalAliases["L3"] = "order";
					terminalAliases["T0"] = "reset";
					terminalAliases["R0"] = "filtered signal";
					terminalAliases["B0"] = "sampling frequency";
					terminalAliases["L4"] = "error in";
					terminalAliases["R4"] = "error out";
					terminalAliases["B2"] = "stopband attenuation";
				}
				return terminalAliases;
			}
		}
				
		/// <summary>
		/// This holds the cached alias dictionary and starts as null.
		/// </summary>
		static IDictionary<string, string> terminalAliases = null;
        /// <summary>
        /// It is filled once by the static constructor.
        /// </summary>
        internal static readonly string FunctionIdentifier;               
    }
}
