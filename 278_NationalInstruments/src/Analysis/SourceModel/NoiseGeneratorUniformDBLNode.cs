/*
 * Defines the editor-side model of a node that calls the uniform white noise function named by
 * Target. The constructor sets Target, and Create then runs Init, which builds the base element,
 * adds nine optional default terminals and lays them out. During parsing, AddParsedComponent swaps
 * a default terminal for the stored terminal that has the same identifier, so each stored setting
 * replaces its default. GetTerminalAliases gives the readable name for each terminal identifier,
 * and BuildDfirNode wraps this node and the terminal info in the compiler-side node of the same
 * name.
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
    /// Generates a random noise value with a uniform distribution.
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class NoiseGeneratorUniformDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Uses single colons, while the constructor parses a double-colon qualified name for
        /// Target, so the two strings are not interchangeable.
        /// </summary>
        internal static readonly string FunctionIdentifier =
            LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Uniform White Noise (Scalar DBL).gvi");

        /// <summary>
        /// Both XmlElementName and the parser factory attribute on Create use this name, which ties
        /// stored elements of this name to Create.
        /// </summary>
        internal const string ElementName = "NoiseGeneratorUniformDBL";
        /// <summary>
        /// Static cache filled on the first call to GetTerminalAliases and shared by all instances
        /// afterwards.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Alias values for GetTerminalAliases; amplitude labels the first left input, where the
        /// Gaussian node uses standard deviation.
        /// </summary>
        public const string AmplitudeTerminalName = "amplitude";
        public const string StateInTerminalName = "state in";
        public const string SeedTerminalName = "seed";
        public const string ResetTerminalName = "reset";
        public const string OffsetTerminalName = "offset";
        public const string UniformWhiteNoiseTerminalName = "uniform white noise";
        public const string StateOutTerminalName = "state out";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        public NoiseGeneratorUniformDBLNode()
        {
            // Assigned at construction, so the target exists even when the node is built without
            // going through Create.
            Target = QualifiedName.Parse(
                LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Uniform White Noise (Scalar DBL).gvi"));
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");

        /// <summary>
        /// Creates a new instance of the NoiseGeneratorUniformDBLNode class and initializes it with an element parser.
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo object</param>
        /// <returns>A new instance of the NoiseGeneratorUniformDBLNode class</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static NoiseGeneratorUniformDBLNode Create(IElementCreateInfo elementCreateInfo )
        {
            // Init must follow construction because it takes the create info, which the
            // parameterless constructor cannot receive.
            var retVal = new NoiseGeneratorUniformDBLNode();
            retVal.Init(elementCreateInfo);
            return retVal;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Left inputs are at x 0 and right outputs at x 50, with y equal to 5 plus 10 times
            // the digit: L0 amplitude is at y 5, L2 state in at y 25 and L3 seed at y 35, with no
            // terminal at row 1.
            var DefaultObjectTerminal0ive = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5)) { Usage = TerminalUsage.Optional };
            AddComponent(DefaultObjectTerminal0ive);
            // State in here uses the plain random state type rather than the Gaussian one; R2 uses
            // the same type, so state out accepts what state in holds.
            var DefaultObjectTerminal1ive = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.RandomStateType, "L2", new SMPoint(0, 25)) { Usage = TerminalUsage.Optional };
            AddComponent(DefaultObjectTerminal1ive);
            var DefaultObjectTerminal2ive = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35)) { Usage = TerminalUsage.Optional };
            AddComponent(DefaultObjectTerminal2ive);
            // Top inputs: T0, the Boolean reset, is at x 15, and T1, the double offset, is at x
            // 25, 10 apart.
            var DefaultObjectTerminal3ive = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0)) { Usage = TerminalUsage.Optional };
            AddComponent(DefaultObjectTerminal3ive);
            var DefaultObjectTerminal4ive = new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25, 0)) { Usage = TerminalUsage.Optional };
            AddComponent(DefaultObjectTerminal4ive);
            // R0 gives one double per call, not an array.
            var DefaultObjectTerminal5ive = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Optional };
            AddComponent(DefaultObjectTerminal5ive);
            var DefaultObjectTerminal6ive = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.RandomStateType, "R2", new SMPoint(50, 25)) { Usage = TerminalUsage.Optional };
            AddComponent(DefaultObjectTerminal6ive);
            // The error pair, L4 and R4, sits at y 45 on both edges, below every other row.
            var L4ErrorIn3 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)) { Usage = TerminalUsage.Optional };
            AddComponent(L4ErrorIn3);
            var R4ErrorOut4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) { Usage =TerminalUsage.Optional};
            AddComponent(R4ErrorOut4);
            // Layout follows the last AddComponent so it sees all nine terminals.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not terminals skip the clash check.
            if (component is NodeTerminal parsedTerminal)
            {
                // Matches by TerminalIdentifier alone, so a stored L0 replaces the default L0 even
                // if its type or position differs.
                var elementToRemove = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (elementToRemove != null)
                {
                    // Without this removal, the node would hold both the default and the stored
                    // terminal under one identifier.
                    RemoveComponent(elementToRemove);
                }
            }
            // The base class always adds the parsed component, after any removal.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Called to build Dfir nodes and return them to the Dfir 
        /// </summary>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper) => new Compilation.NoiseGeneratorUniformDBLNode(this, null, terminalInfo);
        /// <summary>
        /// Dictionary of terminal id and alias
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "To conform with the design pattern, we should not raise exceptions for this overridden frmaework method.")]
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is built only once; later gets return the cached dictionary.
                if (_terminalAliases == null)
                {
                    // The use of string literals in unavoidable since the dictionary is a mapping between the portNumber and its internal name.
                    _terminalAliases = new Dictionary<string, string>();
                    // Each key is one identifier from Init, nine in all; for example, "L0" maps to
                    // "amplitude" and "R2" maps to "state out".
                    _terminalAliases["L0"] = AmplitudeTerminalName;
                    _terminalAliases["L2"] = StateInTerminalName;
                    _terminalAliases["L3"] = SeedTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["T1"] = OffsetTerminalName;
                    _terminalAliases["R0"] = UniformWhiteNoiseTerminalName;
                    _terminalAliases["R2"] = StateOutTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }
                // Returns the shared cached dictionary on every call.
                return _terminalAliases;
            }
        }
    }
}
