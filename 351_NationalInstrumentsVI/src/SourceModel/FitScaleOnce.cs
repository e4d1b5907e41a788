using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Calls Fit/Scale once.
    /// </summary>
    [ExportOverloadInformation("NI:FitScaleOnceNode")]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class FitScaleOnce : ControlProxyMethod
    {
        private const string ElementName = "FitScaleOnce";
        private const string FitOptionTerminalIdentifier = "fit type";
        /// <summary>
        /// Resolved once per type and shared by every instance, since each built Dfir node uses the
        /// same axis proxy type.
        /// </summary>
        private static ValriTor _axisProxyType = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(AxisProxy), null, new CartesianAxisProxyTypeResolver());

        /// <summary>
        /// Returns the unique identifiers for the node overload.
        /// </summary>
        public override string NodeOverloadGroup
        {
            get { return "NI:FitScaleOnceNode"; }
        }
        /// <summary>
        /// Gets the XML element node name.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates and initializes a <see cref="FitScaleOnce"/> element.
        /// </summary>
        /// <param name="elementCreateInfo">Information on how to create and initialize the element object.</param>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FitScaleOnce Create(IElementCreateInfo elementCreateInfo)
        {
            FitScaleOnce fitScaleOnce = new FitScaleOnce();
            fitScaleOnce.Initialize(elementCreateInfo);
            return fitScaleOnce;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected FitScaleOnce()
        {
        }

        /// <summary>
        /// Builds a Dfir Node for this FitScaleOnce
        /// </summary>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper are not used; the node is built only from the shared
            // axis proxy type.
            return FitScaleOnceNode.Create(null, _axisProxyType);
        }

        /// <summary>
        /// Retrieves the infos currently for the terminals.
        /// </summary>
        /// <returns>the terminal infos</returns>
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            return FitScaleOnceNode.CreateTerminalInfo(ControlReferenceProxyType);
        }

        /// <summary>
        /// Default Value for terminal.
        /// </summary>
        /// <param name="terminal">terminal</param>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The fit type terminal gets the node's own default fit type instead of the base
            // default.
            if (terminal.TerminalIdentifier == FitOptionTerminalIdentifier)
            {
                return FitScaleOnceNode.DefaultFitType;
            }
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Fit Option Terminal
        /// </summary>
        public NodeTerminal FitOptionTerminal
        {
            // Relies on the fit option being the fifth terminal in the order produced by the
            // terminal info; reordering the terminals breaks this.
            get { return NodeTerminals.ElementAt(4); }
        }
    }
}
