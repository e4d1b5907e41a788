/*
 * Describes a diagram node for the Bessel lowpass filter that works on a 2D array of doubles. It
 * ties together the node's saved XML form, its terminals and its compiled form. The constructor
 * points Target at the filter routine, and Init adds eight terminals. When a saved diagram is
 * loaded, the parser calls Create, whose Init adds the default terminals before AddParsedComponent
 * swaps in each stored terminal with the same identifier. BuildDfirNode hands the node to a
 * compilation-side class of the same simple name. GetTerminalAliases maps terminal identifiers to
 * readable names from a cache that every instance shares.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>Model for the Analysis ->Signal Processing ->Bessel Lowpass Filter polymorphic FP call.</summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class BesselLowpassFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Local XML element name. XmlElementName pairs it with the VI namespace, and the string
        /// literal in the Create attribute must stay equal to it so that saved nodes parse back
        /// into this type.
        /// </summary>
        internal const string ElementName = "BesselLowpassFilter2DDBLArray";
        
        /// <summary>Initializes a new instance of the <see cref="BesselLowpassFilter2DDBLArrayNode"/> class.</summary>
        public BesselLowpassFilter2DDBLArrayNode()
        {
            // Target is set in the constructor, so every instance refers to this routine before
            // Init adds any terminal, whether it was made by Create or constructed directly. This
            // path uses "::" separators, unlike the single-colon FunctionIdentifier below.
            Target = QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Lowpass Filter NChan (DBL).gvi"));
        }
        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
        
        /// <summary>
        /// Registered with the XML parser under the same element name and namespace that
        /// XmlElementName writes. The constructor sets Target, then Init adds the default
        /// terminals, which parsed terminals may later replace.
        /// </summary>
        [XmlParserFactoryMethod("BesselLowpassFilter2DDBLArray", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static BesselLowpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new BesselLowpassFilter2DDBLArrayNode();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>Initializes a new instance of the <see cref="BesselLowpassFilter2DDBLArrayNode"/> class.</summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> that defines the <see cref="Element"/> that will be defined by the current instance.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base element is initialized before any terminal is attached to it.
            base.Init(elementCreateInfo);

            // Only the signal terminal is marked Optional; every other terminal, both outputs
            // included, is Optional.
            var L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0, 5)) { Usage = TerminalUsage.Optional };
            this.AddComponent(L0);
            var L1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15)) { Usage = TerminalUsage.Optional };
            this.AddComponent(L1);
            var L3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35)) { Usage = TerminalUsage.Optional };
            this.AddComponent(L3);
            var T0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0)) { Usage = TerminalUsage.Optional };
            this.AddComponent(T0);
            var R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Optional };
            this.AddComponent(R0);
            var B0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50)) { Usage = TerminalUsage.Optional };
            this.AddComponent(B0);
            var L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)) { Usage = TerminalUsage.Optional };
            this.AddComponent(L4);
            var R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) { Usage = TerminalUsage.Optional };
            this.AddComponent(R4);
            // Called last, once all eight terminals have been added.
            LayoutMethodCall();
        }

        /// <inheritdoc />
        protected override void AddParsedComponent (Element component)
        {
            // During loading, Init has already created a default terminal for each identifier, so
            // a stored terminal with the same identifier replaces it rather than duplicating it.
            // For example, a parsed L1 first removes the L1 made in Init, and then the base adds
            // the parsed one. Components that are not terminals, and terminals with no matching
            // identifier, go straight to the base.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var matchingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (matchingTerminal != null)
                {
                    RemoveComponent(matchingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Single-colon form of the routine name. Keep it in step with the Target path set in the
        /// constructor.
        /// </summary>
        internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Lowpass Filter NChan (DBL).gvi");

        /// <inheritdoc/>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Fully qualified because the compilation-side node has the same simple name as this
            // class. It receives this source node, null as its second argument, and terminalInfo.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselLowpassFilter2DDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Backing cache for GetTerminalAliases. It is static, so all instances of this class share
        /// one dictionary.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on first read. Later reads return the same instance, so a change made
                // through the returned dictionary is seen by every later caller.
                if( null == _terminalAliases )
                {
                    _terminalAliases = new Dictionary<string, string>();

                    // Keys match the identifiers given to the terminals in Init, with one entry
                    // per terminal and eight in all. For example, looking up "B0" yields "sampling
                    // frequency".
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }
    }
}
