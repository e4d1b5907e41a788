/*
 * Defines the shared-variable dynamic write node. The node takes a reference, a Double data value,
 * and an error input, and passes the reference and error through to outputs. It has no data
 * output. Its reference and data terminals are private fields, and the error pair is inherited.
 * Create builds the node for the XML loader and runs Init, which registers the five terminals.
 * SetIconViewGeometry places them on a 40 by 40 icon. BuildDfirNode produces the write compiler
 * node.
 */
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// The Dynamic Reference Write Node.
    /// </summary>
    public class SharedVariableDynamicWrite : SharedVariableDynamicBase
    {
        /// <summary>
        /// The element name.
        /// </summary>
        internal const string ElementName = "SharedVariableDynamicWrite";

        /// <summary>
        /// Gets the XmlElementName.
        /// </summary>
        public override XName XmlElementName
        {
            // Must match the element name and namespace in the XmlParserFactoryMethod attribute
            // below.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms"); }
        }

        /// <summary>
        /// Created an instance of SharedVariableDynamicWrite.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The newly created instance of SharedVariableDynamicWrite.</returns>
        [XmlParserFactoryMethod(
            ElementName, "http://www.ni.com/LabVIEW.DataComms")
        ]
        public static SharedVariableDynamicWrite Create(IElementCreateInfo elementCreateInfo)
        {
            // The protected constructor does nothing, so Init here completes the node.
            var elem = new SharedVariableDynamicWrite();
            elem.Init(elementCreateInfo);
            return elem;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // The field initializers for the three private terminals have already run, so these
            // references are set. The registration mixes them with the inherited error terminals.
            WritableComponents.Add(_refInTerminal);
            WritableComponents.Add(_refOutTerminal);
            WritableComponents.Add(ErrorInTerminal);
            WritableComponents.Add(ErrorOutTerminal);
            WritableComponents.Add(_dataInTerminal);
        }

        /// <summary>
        /// The reference input and output share the same timestamped read/write reference type. The
        /// reference therefore leaves the node with the same type it entered with.
        /// </summary>
        private readonly NodeTerminal _refInTerminal =
            new NodeTerminal(
                Direction.Input,
                SharedVariableRefnumDataType.ReadWriteTimestampVariableReferenceDataType,
                SharedVariableDynamicNodeBase.ReferenceInTerminalName);

        private readonly NodeTerminal _refOutTerminal =
            new NodeTerminal(
                Direction.Output,
                SharedVariableRefnumDataType.ReadWriteTimestampVariableReferenceDataType,
                SharedVariableDynamicNodeBase.ReferenceOutTerminalName);
        
        /// <summary>
        /// The data input is fixed to Double by this declaration.
        /// </summary>
        private readonly NodeTerminal _dataInTerminal =
            new NodeTerminal(
                Direction.Input, 
                PFTypes.Double, 
                SharedVariableDynamicNodeBase.DataInTerminalName);

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedVariableDynamicWrite"/> class.
        /// </summary>
        protected SharedVariableDynamicWrite()
        {
        }

        /// <summary>
        /// Gets the RefInTerminal.
        /// </summary>
        public NodeTerminal RefInTerminal
        {
            get { return _refInTerminal; }
        }

        /// <summary>
        /// Gets the RefOutTerminal.
        /// </summary>
        public NodeTerminal RefOutTerminal
        {
            get { return _refOutTerminal; }
        }

        /// <summary>
        /// Gets the DataInTerminal.
        /// </summary>
        public NodeTerminal DataInTerminal
        {
            get { return _dataInTerminal; }
        }

        /// <summary>
        /// Sets the Icon attributes.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            Bounds = new Core.SMRect(Left, Top, 40f, 40f);

            // Inputs use left positions 0, 1 and 3 as in the read node, with data in at position
            // 1. Only right positions 0 and 3 are used, because the node has no data or timestamp
            // outputs.
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(0, 0);
            _dataInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(0, 1);
            ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(0, 3);

            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(0, 40f, 0);
            ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(0, 40f, 3);
        }

        /// <inheritdoc/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(
            PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // As in the read nodes, the first argument is null and the dependencies come from
            // CreateDependencies with the helper's build spec.
            return new SharedVariableDynamicWriteNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }
    }
}
