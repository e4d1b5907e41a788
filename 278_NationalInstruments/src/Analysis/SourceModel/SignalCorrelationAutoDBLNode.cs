using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataManagement;
using Diagnostics = System.Diagnostics;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Single Channel Version of Signal Correlation Auto
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:SignalCorrelationAuto")]
    public sealed class SignalCorrelationAutoDBLNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must match the XmlParserFactoryMethod name on Create so saved files load back into this
        /// class.
        /// </summary>
        internal const string ElementName = "SignalCorrelationAutoDBL";
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SourceModel.SignalCorrelationAutoDBLNode" /> class.
        /// </summary>
        public SignalCorrelationAutoDBLNode()
            : base()
        {
            // Target and FunctionIdentifier name the same routine, with different separators.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Operations::1D Auto Correlation (DBL).gvi"));
        }

        /// <summary>
        /// Gets the <see cref="T:XName" /> (element name and namespace) of this element as it will be serialized to disk.
        /// </summary>
        /// <value>
        /// Element name and namespace.
        /// </value>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Create method for SignalCorrelationAutoDBLNode
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>SignalCorrelationAutoDBLNode</returns>
        [XmlParserFactoryMethod("SignalCorrelationAutoDBL", "http://www.ni.com/LabVIEW.VI")]
        public static SignalCorrelationAutoDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var elem = new SignalCorrelationAutoDBLNode();
            elem.Init(elementCreateInfo);
            return elem;
        }

        /// <summary>
        /// Init the scripting node elements
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Input and output are both 1D double arrays.
            AddComponent(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "L0", new SMPoint(0.0f, 5.0f))
            {
                Usage = TerminalUsage.Required
            });
            // The normalization input uses a shared typedef and not a built-in type. The
            // identifiers skip from L1 to L4, so error in keeps the same identifier and y = 45
            // position as on the filter nodes.
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.CorrelationNormalization, "L1", new SMPoint(0.0f, 15.0f))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint(50.0f, 5.0f))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            });
			// Laid out only after all five terminals are added.
			LayoutMethodCall();
        }

        /// <summary>
        /// Adds the given component in the order of appearance in the XML file.
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Drops the default terminal that has the same identifier as the parsed one, so the
            // saved terminal's settings take its place.
            if (component is NodeTerminal parsedTerminal)
            {
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            base.AddParsedComponent(component);
        }


        /// <summary>
        /// Builds a DFIR node.
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo.</param>
        /// <param name="helper">The helper.</param>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new Restricted.LabVIEW.Analysis.Compilation.SignalCorrelationAutoDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        /// A standard way of accessing the VI terminal name aliases for this node.
        /// </summary>
        /// <value>
        /// The get terminal aliases.
        /// </value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built once and shared by all instances. There are no aliases for L2, L3 or T0
                // because this node has none of those terminals.
                if (SignalCorrelationAutoDBLNode._terminalAliases == null)
                {
                    SignalCorrelationAutoDBLNode._terminalAliases = new Dictionary<string, string>();
                    SignalCorrelationAutoDBLNode._terminalAliases["L0"] = "x";
                    SignalCorrelationAutoDBLNode._terminalAliases["L1"] = "normalization";
                    SignalCorrelationAutoDBLNode._terminalAliases["L4"] = "error in";
                    SignalCorrelationAutoDBLNode._terminalAliases["R0"] = "Rxx";
                    SignalCorrelationAutoDBLNode._terminalAliases["R4"] = "error out";
                }
                return SignalCorrelationAutoDBLNode._terminalAliases;
            }
        }
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Operations:1D Auto Correlation (DBL).gvi");
    }
}
