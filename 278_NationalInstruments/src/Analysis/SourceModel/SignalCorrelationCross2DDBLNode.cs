/*
 * Defines a source-model node that takes two required 2D double arrays, optional algorithm and
 * normalization values and error in, and gives back a 2D double array plus error out. The parser
 * reaches the node through Create, which runs the constructor to set Target and then Init to add
 * seven default terminals. As saved terminals are parsed, AddParsedComponent removes the default
 * terminal with the matching identifier. The overload key is the same one placed on
 * SignalCorrelationCrossDBLNode, whose terminals differ only in using 1D arrays. BuildDfirNode
 * passes the node on to compilation, and GetTerminalAliases gives a display name for each
 * identifier.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;


namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// SignalCorrelationCross2DDBL node
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:SignalCorrelationCross")]
    public sealed class SignalCorrelationCross2DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Shared by XmlElementName and the parser attribute on Create. Editing it changes both the
        /// name that is written and the name that is recognized.
        /// </summary>
        internal const string ElementName = "SignalCorrelationCross2DDBL";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Operations:1D Cross Correlation (2D DBL).gvi");

        /// <summary>
        /// Stays null until GetTerminalAliases first runs. After that, every instance uses the same
        /// dictionary.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public SignalCorrelationCross2DDBLNode()
        {
            // Assigned before Init, because Create constructs the node first.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Operations::1D Cross Correlation (2D DBL).gvi"));
        }

        /// <summary>
        /// Returns Xml element name
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Uses the same element name and namespace pair as the XmlParserFactoryMethod
                // attribute on Create.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Creation method for model parser
        /// </summary>
        /// <param name="elementCreateInfo">Information from parser</param>
        /// <returns>Parsed SignalCorrelationCross2DDBLNode</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static SignalCorrelationCross2DDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var returnValue = new SignalCorrelationCross2DDBLNode();
            // Init adds the default terminals. The parser later reconciles them against saved
            // terminals in AddParsedComponent.
            returnValue.Init(elementCreateInfo);
            return returnValue;
        }

        /// <summary>
        /// Called once ensuring that this node has all the relevant components.
        /// </summary>
        /// <param name="elementCreateInfo">Information from parser</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first, and the terminals are added afterward.
            base.Init(elementCreateInfo);
            // L identifiers are inputs at x 0, and R identifiers are outputs at x 50. Rows follow
            // y = 5 + 10 × digit, so L0 is at 5, L2 at 25 and L4 at 45. L0 and L1 are both
            // required, and all other terminals are optional.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0"
                    ,new SMPoint(0, 5)){Usage = TerminalUsage.Required});
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L1"
                    ,new SMPoint(0, 15)){Usage = TerminalUsage.Required});
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.CorrelationAlgorithm, "L2"
                    ,new SMPoint(0, 25)){Usage = TerminalUsage.Optional});
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.CorrelationNormalization, "L3"
                    ,new SMPoint(0, 35)){Usage = TerminalUsage.Optional});
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4"
                    ,new SMPoint(0, 45)){Usage = TerminalUsage.Optional});
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0"
                    ,new SMPoint(50, 5)){Usage = TerminalUsage.Optional});
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4"
                    ,new SMPoint(50, 45)){Usage = TerminalUsage.Optional});
            // Runs only after all seven terminals have been added.
            LayoutMethodCall();
        }

        /// <summary>
        /// Call to add components that were parsed in reverse sequence order
        /// </summary>
        /// <param name="component">component to add</param>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            // Anything other than a NodeTerminal skips removal and is handed to the base
            // unchanged.
            if (parsedTerminal != null)
            {
                // Remove default terminal that we added as side-effect
                var toRemove = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // Removing the default terminal with the same identifier stops a second terminal
                // from appearing for it, for example a second L3. If nothing matches, the parsed
                // terminal is added anyway.
                if (toRemove != null)
                {
                    RemoveComponent(toRemove);
                }
            }
            base.AddParsedComponent(component);
        }

        #region IDfirBuilderNodeProvider Members

        /// <summary>
        /// Build node for node provider block diagram
        /// </summary>
        /// <param name="terminalInfo">Terminal information for the configuration and instance of this node</param>
        /// <param name="helper">Functions that support building DFIR from source model</param>
        /// <returns>Result of build</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Returns a new compilation node of the same class name, built from this node and
            // terminalInfo. No instance is reused between calls.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.SignalCorrelationCross2DDBLNode(this, null, terminalInfo);
        }

        #endregion

        /// <summary>
        /// Gets the terminal aliases.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built only once. Later reads return the dictionary created here.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The seven keys match the identifiers created in Init, so every terminal gets
                    // exactly one display name.
                    _terminalAliases["L0"] = "x";
                    _terminalAliases["L1"] = "y";
                    _terminalAliases["L2"] = "algorithm";
                    _terminalAliases["L3"] = "normalization";
                    _terminalAliases["L4"] = "error in";
                    // The output has no digit gap from the inputs. R0 is paired in row with L0 at
                    // y 5, and R4 is paired with L4 at y 45.
                    _terminalAliases["R0"] = "Rxy";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }
    }
}
