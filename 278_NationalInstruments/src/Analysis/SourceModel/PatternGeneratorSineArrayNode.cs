/*
 * Defines the editor-side model of a node that calls the sine pattern function named by Target,
 * with one array output. Create constructs the node, which sets Target, and then Init builds the
 * base element, adds seven optional default terminals and lays them out. AddParsedComponent makes
 * each stored terminal replace the default with the same identifier during parsing.
 * GetTerminalAliases names each of the seven identifiers, and BuildDfirNode passes this node and
 * its terminal info to the compiler-side node of the same name.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Resources;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Compilation = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Generates an array of a specified number of samples of a sinusoid given the number of cycles over which to generate the sinusoid and the phase.
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class PatternGeneratorSineArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Single-colon form; Target is parsed from a separate double-colon string in the
        /// constructor.
        /// </summary>
        internal static readonly string FunctionIdentifier =
            LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Sine Pattern.gvi");

        /// <summary>
        /// Used by XmlElementName and by the parser factory attribute on Create, so stored elements
        /// with this name are built by Create.
        /// </summary>
        internal const string ElementName = "PatternGeneratorSineArray";
        /// <summary>
        /// Lazily built static table behind GetTerminalAliases, shared by all instances.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Readable names used as values in GetTerminalAliases; samples labels the terminal on the
        /// bottom edge.
        /// </summary>
        public const string AmplitudeTerminalName = "amplitude";
        public const string CyclesTerminalName = "cycles";
        public const string PhaseTerminalName = "phase";
        public const string ErrorInTerminalName = "error in";
        public const string SinePatternTerminalName = "sine pattern";
        public const string ErrorOutTerminalName = "error out";
        public const string SamplesTerminalName = "samples";

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        public PatternGeneratorSineArrayNode()
        {
            // Set at construction, before Init runs.
            Target = QualifiedName.Parse(
                LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Sine Pattern.gvi"));
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");

        /// <summary>
        /// Creates a new instance of the PatternGeneratorSineArrayNode class and initializes it with an element parser.
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo object</param>
        /// <returns>A new instance of the PatternGeneratorSineArrayNode class</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static PatternGeneratorSineArrayNode Create(IElementCreateInfo elementCreateInfo )
        {
            // The constructor fixes Target, and Init then uses the create info to build the
            // element and its terminals.
            var retVal = new PatternGeneratorSineArrayNode();
            retVal.Init(elementCreateInfo);
            return retVal;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Left inputs are at x 0 with y equal to 5 plus 10 times the digit: L0 amplitude at y
            // 5, L1 cycles at y 15 and L2 phase at y 25. All three are doubles, and row 3 (y 35)
            // is left empty.
            var DefaultObjectTerminal0ive = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5)) { Usage = TerminalUsage.Optional };
            AddComponent(DefaultObjectTerminal0ive);
            var DefaultObjectTerminal1ive = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15)) { Usage = TerminalUsage.Optional };
            AddComponent(DefaultObjectTerminal1ive);
            var DefaultObjectTerminal2ive = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25)) { Usage = TerminalUsage.Optional };
            AddComponent(DefaultObjectTerminal2ive);
            // Error in is added before the outputs; it sits at y 45, level with error out on the
            // right edge.
            var L4ErrorIn3 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)) { Usage = TerminalUsage.Optional };
            AddComponent(L4ErrorIn3);
            // R0 is a one-dimensional double array, unlike the scalar double outputs of the noise
            // nodes.
            var DefaultObjectTerminal4ive = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Optional };
            AddComponent(DefaultObjectTerminal4ive);
            var R4ErrorOut4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) { Usage =TerminalUsage.Optional};
            AddComponent(R4ErrorOut4);
            // B1 is the only bottom-edge terminal, at x 25 and y 50, and is added last, so its
            // place in the component list does not follow its position on the node.
            var samples = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50)) { Usage = TerminalUsage.Optional };
            AddComponent(samples);
            // Laid out once all seven terminals exist.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Only terminals can replace a default; other components pass straight through.
            if (component is NodeTerminal parsedTerminal)
            {
                // For example, a stored B1 finds the default samples terminal; FirstOrDefault
                // returns at most one match.
                var elementToRemove = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (elementToRemove != null)
                {
                    // Dropping the default first leaves one terminal for each identifier.
                    RemoveComponent(elementToRemove);
                }
            }
            // Always adds the parsed component, after any removal.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Called to build Dfir nodes and return them to the Dfir 
        /// </summary>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper) => new Compilation.PatternGeneratorSineArrayNode(this, null, terminalInfo);
        /// <summary>
        /// Dictionary of terminal id and alias
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "To conform with the design pattern, we should not raise exceptions for this overridden frmaework method.")]
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is filled on the first get only.
                if (_terminalAliases == null)
                {
                    // The use of string literals in unavoidable since the dictionary is a mapping between the portNumber and its internal name.
                    _terminalAliases = new Dictionary<string, string>();
                    // Seven keys, one for each terminal created in Init; for example, "B1" gives
                    // "samples" and "R0" gives "sine pattern", while "L3" has no entry.
                    _terminalAliases["L0"] = AmplitudeTerminalName;
                    _terminalAliases["L1"] = CyclesTerminalName;
                    _terminalAliases["L2"] = PhaseTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R0"] = SinePatternTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B1"] = SamplesTerminalName;
                }
                // Every call gets the same cached dictionary.
                return _terminalAliases;
            }
        }
    }
}
