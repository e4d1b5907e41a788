/*
 * Defines a diagram node with six fixed terminals: variant in, names and error in as inputs, and
 * variant out, found and error out as outputs. The parser factory builds the node and then calls
 * Init, and the constructor lays it out as a 40 by 40 icon. EnsureView switches between that icon
 * layout and the list layout when the view template or bounds change. For compilation,
 * BuildDfirNode maps the node to a DeleteVariantAttributePrimitive, and TerminalSpecificKind gives
 * the error-in terminal an overridden kind string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using PropertySymbol = NationalInstruments.DynamicProperties.PropertySymbol;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class DeleteVariantAttribute
    /// </summary>
    public class DeleteVariantAttribute : Node,
        IDfirBuilderNodeProvider
    {
        /// <summary>
        /// xml element name string
        /// </summary>
        public const string ElementName = "DeleteVariantAttribute";

        /// <summary>
        /// Terminal order is fixed: Item0 to Item2 are outputs and Item3 to Item5 are inputs.
        /// SetIconViewGeometry and ErrorInTerminal depend on these positions, so reordering items
        /// means updating both.
        /// </summary>
        private readonly SixItemEnumerable<Element> _terminals;

        protected DeleteVariantAttribute()
        {
            _terminals = new SixItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out"),
                Item1 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "found"),
                Item2 = new NodeTerminal(Direction.Output, PFTypes.Variant, "variant out"),
                Item3 = new NodeTerminal(Direction.Input, PFTypes.Error, OverrideString),
                Item4 = new NodeTerminal(Direction.Input, PFTypes.String, "names"), 
                Item5 = new NodeTerminal(Direction.Input, PFTypes.Variant, "variant in"),
            };
            // Setting the hotspots here gives a newly built node its icon geometry before any
            // EnsureView call.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <inheritdoc/>
        public override XName XmlElementName { get { return XName.Get(ElementName, VINode.VINamespaceName); } }

        /// <summary>
        /// create permissioned DeleteVariantAttribute, for parser
        /// </summary>
        /// <param name="elementCreateInfo">the element create info</param>
        /// <returns>the element</returns>
        [XmlParserFactoryMethod(ElementName, VINode.VINamespaceName)]
        public static DeleteVariantAttribute Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new DeleteVariantAttribute();
            // Construction and Init are separate steps: the protected constructor builds the
            // terminals and layout, and Init then receives the parser's create info.
            retVal.Init(elementCreateInfo);
            return retVal;
        }
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint because of the else-if. A bounds hint on its
            // own only rearranges the list-view outputs, and with neither hint nothing changes.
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
        /// Sets the icon view geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // the size of the bounds matches the toolbox icon size
            Bounds = new SMRect(Left, Top, 40, 40); 
            
            // Indices 0 to 5 rely on the terminals enumerating in Item0 to Item5 order. Outputs
            // sit on the right edge at x = 40 and inputs on the left edge at x = 0, using y = 5,
            // 15 and 35 from the top.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // assign the hot spot points for default tunnel locations
            terminals[0].Hotspot = new SMPoint(40, 35);     //error out
            terminals[1].Hotspot = new SMPoint(40, 15);     //found?
            terminals[2].Hotspot = new SMPoint(40, 5);      //variant out
            
            terminals[3].Hotspot = new SMPoint(0, 35);      // error in
            terminals[4].Hotspot = new SMPoint(0, 15);      // name
            terminals[5].Hotspot = new SMPoint(0, 5);       // variant in
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Both arguments are ignored, so every instance produces a primitive created the same
            // way.
            return NationalInstruments.VI.Dfir.DeleteVariantAttributePrimitive.Create(null);
        }

        /// <summary>
        /// Nodes the terminal property symbol
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<DeleteVariantAttribute>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Item3 is the input created with the error-in label, cast to the Terminal type that
        /// TerminalSpecificKind compares against.
        /// </summary>
        private NationalInstruments.SourceModel.Terminal ErrorInTerminal
        {
            get { return _terminals.Item3 as NationalInstruments.SourceModel.Terminal; }
        }

        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // OverrideTerminalId picks the result from three things passed to it: the error-in
            // terminal, a kind string formed from SpecificKind followed by ".error in", and the
            // base implementation as a fallback.
            return OverrideTerminalId.OverrideSpecificTerminalId(
                terminal,
                ErrorInTerminal,
                SpecificKind + "." + OverrideString,
                base.TerminalSpecificKind);
        }
        private const string OverrideString = "error in";
    }
}
