using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an explicit (manual) construction of the SetVariantAttribute. This should match
    /// the static Create factory method.
    /// </summary>
    public class SetVariantAttribute : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "SetVariantAttribute";

        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetVariantAttribute"/> class.
        /// </summary>
        private SetVariantAttribute()
        {
            // Outputs come first and inputs after. The indexed properties below,
            // SetIconViewGeometry and the ErrorInTerminal override all depend on this order.
            _terminals = new OwnerComponentCollection(this)
            {
                // Fixed Terminals
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "replaced"),
                new NodeTerminal(Direction.Output, SolvaNia.Variant, "variant out"),
                // Variable Terminals
                new NodeTerminal(Direction.Input, SolvaNia.Error, OverrideString),
                new NodeTerminal(Direction.Input, SolvaNia.Variant, "value"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "name"),
                new NodeTerminal(Direction.Input, SolvaNia.Variant, "variant"),
            };

            // The geometry is applied at construction so that a new element already has icon
            // bounds and hotspots before any EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets an element's "output" terminal.
        /// </summary>
        /// <value>
        /// An element's "output" terminal.
        /// </value>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[0];

        /// <summary>
        /// This is the "replaced" Boolean output, whatever the property name suggests.
        /// </summary>
        public NodeTerminal OldValueOutTerminal => (NodeTerminal)_terminals[1];

        public NodeTerminal VariantOutTerminal => (NodeTerminal)_terminals[2];

        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[3];

        public NodeTerminal NewValueInTerminal => (NodeTerminal)_terminals[4];

        public NodeTerminal NameTerminal => (NodeTerminal)_terminals[5];

        public NodeTerminal VariantInTerminal => (NodeTerminal)_terminals[6];

        /// <summary>
        /// Gets the elements contained within this element.
        /// </summary>
        /// <value>
        /// The elements contained within this element.
        /// <remarks>
        /// Derived classes with a more children other than terminals should override to include those.
        /// </remarks>
        /// </value>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets a value that uniquely identifies the type of the object that implements <see cref="Element" />.
        /// </summary>
        /// <value>
        /// The XML 'element' name that matches the partial. From this name, the XmlManager will locate the correct partial
        /// that holds the correct XmlParserFactoryMethodAttribute. It should be a combination of element and namespace.
        /// </value>
        public override XName XmlElementName => XName.Get(SetVariantAttribute.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates an XML element.
        /// Do not call this constructor directly.  It is meant to be used only by XmlManager.
        /// </summary>
        [XmlParserFactoryMethod("SetVariantAttribute", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static SetVariantAttribute Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new SetVariantAttribute();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensures proper terminal placement has taken place.
        /// <list type="bullet">
        /// <item>
        ///   <description>This method gets called by the framework right after an element's property has been changed.</description>
        /// </item>
        /// <item>
        ///   <term>PasteOperation</term>
        ///   <description>This method gets called by the paste operation after an element is pasted.</description>
        /// </item>
        /// <item>
        ///   <term>VisioImport</term>
        ///   <description>This method gets called by the Visio import after the document is imported.</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <remarks>
        /// Override in derived class to handle preserving the bounds of the element.
        /// </remarks>
        /// <param name="hints">Refers to the scenario in which EnsureView gets called.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // do icon view
                    this.SetIconViewGeometry();
                }
                else
                {
                    // do list view
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // already size/sized properly, don't call RecalculateNodeHeight or TerminalHotspots.ArrangeTerminals like above, just make sure any list view output terminals are moved if necessary
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the geometry for icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Left and Top are kept, and only the size is reset to the 40 by 40 icon.
            Bounds = new Core.SMRect(Left, Top, 40, 40);

            // The array follows the constructor order. Outputs sit on the right edge at x 40 and
            // inputs on the left edge at x 0, with y values spaced 10 apart.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new Core.SMPoint(40, 35);
            terminals[1].Hotspot = new Core.SMPoint(40, 15);
            terminals[2].Hotspot = new Core.SMPoint(40, 5);
            terminals[3].Hotspot = new Core.SMPoint(0, 35);
            terminals[4].Hotspot = new Core.SMPoint(0, 25);
            terminals[5].Hotspot = new Core.SMPoint(0, 15);
            terminals[6].Hotspot = new Core.SMPoint(0, 5);
        }

        /// <summary>
        /// Gets the DFIR node for this element.
        /// </summary>
        /// <param name="terminalInfo">Terminal info.</param>
        /// <param name="helper">Helper classes for creating expression nodes and buffer node.</param>
        /// <returns>
        /// the dfir node representing this element
        /// </returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper) => Dfir.SetVariantAttributePrimitive.Create(null);

        private const string OverrideString = "error in";

        /// <summary>
        /// Returns the internal name of a Node's terminal.
        /// </summary>
        /// <param name="terminal">The terminal whose internal name is to be returned.</param>
        public override string TerminalSpecificKind(Terminal terminal) => OverrideTerminalId.OverrideSpecificTerminalId(terminal, ErrorInTerminal, SpecificKind + "." + OverrideString, base.TerminalSpecificKind);
        /// <summary>
        /// Gets the symbol that represents the variable NodeTerminals property.
        /// </summary>
        /// <value>
        /// The variable NodeTerminals property symbol.
        /// </value>
        public static new readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<SetVariantAttribute>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
