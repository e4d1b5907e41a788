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
    /// Multiple Channel Version of Signal Correlation Auto
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:SignalCorrelationAuto")]
    public sealed class SignalCorrelationAuto2DDBLNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must match the XmlParserFactoryMethod name on Create. This node shares its overload key
        /// with SignalCorrelationAutoDBLNode, so the two are offered as overloads of one function.
        /// </summary>
        internal const string ElementName = "SignalCorrelationAuto2DDBL";
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SourceModel.SignalCorrelationAuto2DDBLNode" /> class.
        /// </summary>
        public SignalCorrelationAuto2DDBLNode()
            : base()
        {
            // The routine name says 1D but takes a 2D array; this string must match the library
            // routine exactly as written.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Operations::1D Auto Correlation (2D DBL).gvi"));
        }

        /// <summary>
        /// Gets the <see cref="T:XName" /> (element name and namespace) of this element as it will be serialized to disk.
        /// </summary>
        /// <value>
        /// Element name and namespace.
        /// </value>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Create method for SignalCorrelationAuto2DDBLNode
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>SignalCorrelationAuto2DDBLNode</returns>
        [XmlParserFactoryMethod("SignalCorrelationAuto2DDBL", "http://www.ni.com/LabVIEW.VI")]
        public static SignalCorrelationAuto2DDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var elem = new SignalCorrelationAuto2DDBLNode();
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
            // The only difference from the 1D node is the use of 2D double arrays for input and
            // output. The terminal identifiers and positions are the same.
            AddComponent(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray2D, "L0", new SMPoint(0.0f, 5.0f))
            {
                Usage = TerminalUsage.Required
            });
            // Uses the same normalization typedef as the 1D overload, so a wired normalization
            // value stays valid when switching between the two.
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.CorrelationNormalization, "L1", new SMPoint(0.0f, 15.0f))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray2D, "R0", new SMPoint(50.0f, 5.0f))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            });
			// Laid out only after all five terminals exist.
			LayoutMethodCall();
        }

        /// <summary>
        /// Adds the given component in the order of appearance in the XML file.
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // A parsed terminal replaces the default one created by Init that has the same
            // identifier.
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
            return new Restricted.LabVIEW.Analysis.Compilation.SignalCorrelationAuto2DDBLNode(this, null, terminalInfo);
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
                // The aliases are built once and must stay equal to the ones in the 1D node so
                // both overloads show the same terminal names.
                if (SignalCorrelationAuto2DDBLNode._terminalAliases == null)
                {
                    SignalCorrelationAuto2DDBLNode._terminalAliases = new Dictionary<string, string>();
                    SignalCorrelationAuto2DDBLNode._terminalAliases["L0"] = "x";
                    SignalCorrelationAuto2DDBLNode._terminalAliases["L1"] = "normalization";
                    SignalCorrelationAuto2DDBLNode._terminalAliases["L4"] = "error in";
                    SignalCorrelationAuto2DDBLNode._terminalAliases["R0"] = "Rxx";
                    SignalCorrelationAuto2DDBLNode._terminalAliases["R4"] = "error out";
                }
                return SignalCorrelationAuto2DDBLNode._terminalAliases;
            }
        }
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Operations:1D Auto Correlation (2D DBL).gvi");
    }
}
