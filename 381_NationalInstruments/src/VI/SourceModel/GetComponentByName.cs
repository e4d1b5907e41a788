using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A fixed five-terminal node whose terminals are made in the constructor instead of being
    /// added as components.
    /// </summary>
    public sealed class GetComponentByName : Node, IDfirBuilderNodeProvider
    {
        private readonly IEnumerable<Element> _terminals;
        /// <summary>
        /// The Xml element name.
        /// </summary>
        public const string ElementName = "GetComponentByName";

        /// <summary>
        /// Prevents a default instance of the <see cref="GetComponentByName"/> class from being created.
        /// </summary>
        private GetComponentByName()
        {
            _terminals = new List<Element>();
            var terminalInfo = GetTerminalInfo();
            // The terminal list must be filled before SetIconViewGeometry, which indexes into it.
            _terminals = terminalInfo.CreateSourceModelTerminals();
            // This runs before Init, so Left and Top are still their defaults here and are
            // reapplied on later template changes.
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, XmlConstants.VINamespace);

        /// <summary>
        /// Creates an instance of GetComponentByName.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>A new GetComponentByName.</returns>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINamespace)]
        public static GetComponentByName Create(IElementCreateInfo elementCreateInfo)
        {
            var customOperationNode = new GetComponentByName();
            customOperationNode.Init(elementCreateInfo);
            return customOperationNode;
        }

        /// <summary>
        /// Which property symbol the node terminals maps to.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<GetComponentByName>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets up the proper view geometry for a Get Component By Name node. That is, sets the width and height,
        /// and positions the terminals.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Set up icon parameters
            Bounds = new SMRect(Left, Top, 40f, 40f);

            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The indexes follow the order from GetComponentByNameNode.CreateTerminalInfo: two
            // outputs on the right edge at y = 35 and 5, then three inputs on the left edge at y =
            // 35, 15 and 5. Fewer than five terminals would throw here.
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(40, 5);
            nodeTerminals[2].Hotspot = new SMPoint(0, 35);
            nodeTerminals[3].Hotspot = new SMPoint(0, 15);
            nodeTerminals[4].Hotspot = new SMPoint(0, 5);
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return GetComponentByNameNode.Create(null);
        }

        private CommonPluginNodeInfo GetTerminalInfo()
        {
            return GetComponentByNameNode.CreateTerminalInfo();
        }
    }
}
