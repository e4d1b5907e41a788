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
    /// SignalCorrelationAutoSingleChannel node
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:SignalCorrelationAuto")]
    public sealed class SignalCorrelationAutoSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This name and the namespace below must match the element written in saved files, or the
        /// parser factory method will not find this node when reading them back.
        /// </summary>
        internal const string ElementName = "SignalCorrelationAutoSingleChannel";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Operations:1D Auto Correlation (Wfm).gvi");
        /// <summary>
        /// Constant terminal name
        /// </summary>
        public const string XTerminalName = "x";
        /// <summary>
        /// Constant terminal name
        /// </summary>
        public const string NormalizationTerminalName = "normalization";
        /// <summary>
        /// Constant terminal name
        /// </summary>
        public const string RxxTerminalName = "Rxx";
        /// <summary>
        /// Constant terminal name
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        /// <summary>
        /// Constant terminal name
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// Filled lazily on first read and never cleared, so every node shares one map; the
        /// unlocked null check lets two threads each build a map on first use, but both hold the
        /// same entries.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public SignalCorrelationAutoSingleChannelNode()
        {
            // The target uses "::" separators while FunctionIdentifier uses ":", so the two
            // strings are not interchangeable.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Operations::1D Auto Correlation (Wfm).gvi"));
        }

        /// <summary>
        /// Returns Xml element name
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Creation method for model parser
        /// </summary>
        /// <param name="elementCreateInfo">Information from parser</param>
        /// <returns>Parsed SignalCorrelationAutoSingleChannelNode</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static SignalCorrelationAutoSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var returnValue = new SignalCorrelationAutoSingleChannelNode();
            // Init runs here rather than in the constructor, so a node built with the default
            // constructor alone has no terminals.
            returnValue.Init(elementCreateInfo);
            return returnValue;
        }

        /// <summary>
        /// Called once ensuring that this node has all the relevant components.
        /// </summary>
        /// <param name="elementCreateInfo">Information from parser</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // The identifiers "L0" to "R4" tie these terminals to saved files and to the alias
            // keys below; renaming one breaks both lookups.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0"
                    ,new SMPoint(0, 5)){Usage = TerminalUsage.Required});
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.CorrelationNormalization, "L1"
                    ,new SMPoint(0, 15)){Usage = TerminalUsage.Optional});
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0"
                    ,new SMPoint(50, 5)){Usage = TerminalUsage.Optional});
            // R4 and L4 share the y offset 45 on opposite sides, keeping the error pair level with
            // each other.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4"
                    ,new SMPoint(50, 45)){Usage = TerminalUsage.Optional});
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4"
                    ,new SMPoint(0, 45)){Usage = TerminalUsage.Optional});
            // Layout runs after every terminal is added so it sees the full set.
            LayoutMethodCall();
        }

        /// <summary>
        /// Call to add components that were parsed in reverse sequence order
        /// </summary>
        /// <param name="component">component to add</param>
        protected override void AddParsedComponent(Element component)
        {
            // Non-terminal components fall straight through to the base class.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Remove default terminal that we added as side-effect
                var toRemove = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // A parsed terminal with no default counterpart is still added, so an unknown
                // identifier yields an extra terminal rather than an error.
                if (toRemove != null)
                {
                    // Without this removal the node would hold two terminals with the same
                    // identifier, the default one and the parsed one.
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
            // The helper argument is not used; the compiler node receives this source node and the
            // terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.SignalCorrelationAutoSingleChannelNode(this, null, terminalInfo);
        }

        #endregion

        /// <summary>
        /// Gets the terminal aliases.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Keys must match the identifiers given to the terminals in Init.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "x";
                    _terminalAliases["L1"] = NormalizationTerminalName;
                    _terminalAliases["R0"] = RxxTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                }
                return _terminalAliases;
            }
        }
    }
}
