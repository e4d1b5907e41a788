/*
 * Defines the source-model node for a ramp pattern driven by start, end and increment inputs, with
 * a double-array output and an Int32 output. Create constructs the node and runs Init, which adds
 * seven required terminals and then calls LayoutMethodCall. AddParsedComponent lets a parsed
 * terminal replace the default terminal with the same identifier. BuildDfirNode forwards the node
 * to the compilation-side class of the same name, and GetTerminalAliases lazily maps each terminal
 * identifier to one of the public name constants.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Analysis.SourceModel
{
    [ExportOverloadInformation("")]
    public sealed class PatternGeneratorRampByIncrementArrayNode :
        BaseAnalysisNode,
        IDfirBuilderNodeProvider
    {
        internal const string ElementName = "PatternGeneratorRampByIncrementArray";
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// These public constants are the alias values that GetTerminalAliases returns, so other
        /// code can match a terminal by the same text the map holds.
        /// </summary>
        public const string StartTerminalName = "start";

        public const string EndTerminalName = "end";

        public const string IncrementTerminalName = "increment";

        public const string ErrorInTerminalName = "error in";

        public const string RampPatternTerminalName = "ramp pattern";

        public const string SamplesTerminalName = "samples";

        public const string ErrorOutTerminalName = "error out";

        public PatternGeneratorRampByIncrementArrayNode()
        {
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Ramp Pattern by Increment.gvi"));
        }

        /// <summary>
        /// XmlElementName and the factory attribute on Create both pair ElementName with the same
        /// namespace, so the reported element name matches the one registered for parsing.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Ramp Pattern by Increment.gvi");

        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static PatternGeneratorRampByIncrementArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new PatternGeneratorRampByIncrementArrayNode();
            // Init has to run before the node is returned, since it adds the default terminals.
            element.Init(elementCreateInfo);
            return element;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Inputs start at x = 0 with y = 5 + 10 × index. There is no L3, so nothing occupies y
            // = 35 and L4 sits at y = 45.
            var L0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L0", new SMPoint(0, 5)) { Usage = TerminalUsage.Required };
            AddComponent(L0);
            var L1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0, 15)) { Usage = TerminalUsage.Required };
            AddComponent(L1);
            var L2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L2", new SMPoint(0, 25)) { Usage = TerminalUsage.Required };
            AddComponent(L2);
            var L4 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0, 45)) { Usage = TerminalUsage.Required };
            AddComponent(L4);
            // Outputs use x = 50 with the same rule, and R4 lines up with L4 at y = 45. R1 is
            // Int32, while the other non-error terminals are Double or a Double array.
            var R0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Required };
            AddComponent(R0);
            var R1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Int32, "R1", new SMPoint(50, 15)) { Usage = TerminalUsage.Required };
            AddComponent(R1);
            var R4 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50, 45)) { Usage = TerminalUsage.Required };
            AddComponent(R4);
            // No terminal is placed on the bottom edge, so all seven terminals sit on the left or
            // right side when LayoutMethodCall runs.
            LayoutMethodCall();
        }

        /// <summary>
        /// Adds the parsed component. A parsed NodeTerminal replaces any existing terminal with the same identifier.
        /// </summary>
        /// <param name="component">The parsed component.</param>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Init creates terminals with these same identifiers, so a parsed terminal whose
                // identifier matches takes the place of the default one instead of adding a
                // second. Only the first match is removed, and components other than NodeTerminal
                // bypass the check.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // A terminal with the same identifier already exists and is replaced by the parsed one.
                    RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        #region IDfirBuilderNodeProvider Members

        /// <summary>
        /// Creates the DFIR node for the RampPatternbyIncrement node.
        /// </summary>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Forwards this source node and terminalInfo to the compilation-side node of the same
            // name, which is returned as the DFIR node.
            return new Restricted.LabVIEW.Analysis.Compilation.PatternGeneratorRampByIncrementArrayNode(this, null, terminalInfo);
        }

        #endregion
        /// <summary>Gets a dictionary which maps Analysis node terminals to terminal aliases.</summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on the first read and shared afterward, so a change made through the
                // returned dictionary is seen by all later callers. The keys match the seven
                // identifiers from Init, and none uses index 3.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = StartTerminalName;
                    _terminalAliases["L1"] = EndTerminalName;
                    _terminalAliases["L2"] = IncrementTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R0"] = RampPatternTerminalName;
                    _terminalAliases["R1"] = SamplesTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }

                return _terminalAliases;
            }
        }
    }
}
