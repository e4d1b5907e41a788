/*
 * Defines a diagram node whose input is typed SolvaNia.Void and named "anything", and whose output
 * is typed SolvaNia.Variant. It supplies its compiled form itself through BuildDfirNode, which
 * returns a ToVariantPrimitive. The XML parser builds the node through Create, which runs the
 * private constructor and then Initialize. A static property symbol exposes the node's fixed
 * terminal list. EnsureView uses the fixed icon geometry for the default primitive template and
 * the list-view arrangement for any other template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    public class ToVariant : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "ToVariant";
        /// <summary>
        /// Output at index 0, input at index 1; OutputTerminal, InputTerminal and
        /// SetIconViewGeometry rely on this order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private ToVariant()
        {
            NodeTerminal outputTerminal = new NodeTerminal (Direction.Output, SolvaNia.Variant, "variant");
            NodeTerminal inputTerminal = new NodeTerminal (Direction.Input, SolvaNia.Void, "anything");
            _terminals = ReadOnlyList.Create( outputTerminal, inputTerminal);
            // Called after the list exists, because the hotspot assignments index into it.
            SetIconViewGeometry();
        }

        /// Gets the output terminal.
        public NodeTerminal OutputTerminal { get { return _terminals[0]; } }

        /// Gets the input terminal.
        public NodeTerminal InputTerminal { get { return _terminals[1]; } }

        /// <inheritdoc />
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <inheritdoc />
        public override XName XmlElementName { get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        /// <summary>
        /// Factory method used to construct instances of this class when parsing XML documents.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ToVariant Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ToVariant();
            node.Initialize(elementCreateInfo);
            return node;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint is handled first and ends the call, so a bounds hint is acted on
            // only when no template hint is present.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.DefaultPrimitive)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
                return;
            }

            if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Only the size changes: the node keeps its Left and Top and gets a 30 by 10 icon.
            Bounds = new SMRect(Left, Top, 30, 10);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output hotspot sits at x 30, the icon's right edge, and the input at x 3; both
            // are at y 5, half the height.
            terminals[0].Hotspot = new SMPoint(30, 5);
            terminals[1].Hotspot = new SMPoint(3, 5);
        }

        #region IDfirBuilderNodeProvider

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Neither terminalInfo nor helper is used; the result always comes from
            // ToVariantPrimitive.Create(null).
            return VI.Dfir.ToVariantPrimitive.Create(null);
        }

        #endregion

        #region Node Terminals Property Symbol

        /// <summary>
        /// Symbol which is used to obtain the NodeTerminals property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ToVariant>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
    }
}
