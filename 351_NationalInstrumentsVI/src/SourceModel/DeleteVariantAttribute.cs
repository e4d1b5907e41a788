using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;

using NationalInstruments.DataTypes;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI.Dfir;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source model for the Delete Variant Attribute node.
    /// </summary>
    public class DeleteVariantAttribute : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        ///<summary>
        /// This elements name as it appears in the serialized format.
        ///</summary>
        private const string ElementName = "DeleteVariantAttribute";
        /// <summary>
        /// Terminal positions are fixed. The accessors below read by index, and the fixed-reference
        /// serializer persists by position, so reordering this list changes which saved wire lands
        /// on which terminal.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        /// <summary>
        /// The error in label is also used to build the overriding terminal kind in
        /// TerminalSpecificKind, so the label and that kind id must change together.
        /// </summary>
        private const string OverrideString = "error in";
        /// <summary>
        /// Constructor
        /// </summary>
        private DeleteVariantAttribute()
        {
            var errorOutTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var foundTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, SolvaNia.Boolean, "found");
            var variantOutTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, SolvaNia.Variant, "variant out");
            var errorInTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, SolvaNia.Error, OverrideString);
            var nameTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, SolvaNia.String, "name");
            var variantInTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, SolvaNia.Variant, "variant in");
            // Outputs sit at indices 0 to 2 and inputs at 3 to 5. The accessor properties and
            // SetIconViewGeometry both depend on exactly this order.
            _terminals = new[] {
                    errorOutTerminal,
                    foundTerminal,
                    variantOutTerminal,
                    errorInTerminal,
                    nameTerminal,
                    variantInTerminal,
                }.ToReadOnlyList();

            // This runs in the constructor so a new node has icon size and hotspots before any
            // template hint reaches EnsureView.
            SetIconViewGeometry();
        }
        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        /// <value>The error out terminal.</value>
        public NationalInstruments.SourceModel.NodeTerminal ErrorOutTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// Gets the terminal for found.
        /// </summary>
        /// <value>The Found terminal.</value>
        public NationalInstruments.SourceModel.NodeTerminal FoundTerminal
        {
            get { return _terminals[1]; }
        }

        /// <summary>
        /// Gets the variant out terminal.
        /// </summary>
        /// <value>The variant out terminal.</value>
        public NationalInstruments.SourceModel.NodeTerminal VariantOutTerminal
        {
            get { return _terminals[2]; }
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        /// <value>The error in terminal.</value>
        public NationalInstruments.SourceModel.NodeTerminal ErrorInTerminal
        {
            get { return _terminals[3]; }
        }

        /// <summary>
        /// Gets the name terminal.
        /// </summary>
        /// <value>The name terminal.</value>
        public NationalInstruments.SourceModel.NodeTerminal NameTerminal
        {
            get { return _terminals[4]; }
        }

        /// <summary>
        /// Gets the variant in terminal.
        /// </summary>
        /// <value>The variant in terminal.</value>
        public NationalInstruments.SourceModel.NodeTerminal VariantInTerminal
        {
            get { return _terminals[5]; }
        }

        /// <summary>
        /// Gets the components of this delete variant attribute.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<NationalInstruments.SourceModel.Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XmlElementName, this typically corresponds to the serialized format.
        /// </summary>
        /// <value>The xml element name.</value>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Creates a new instance of <see cref="DeleteVariantAttribute"/> in response to creating this element from
        /// the serialized format.
        /// </summary>
        /// <param name="elementCreateInfo">The create info for this element.</param>
        /// <returns></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static DeleteVariantAttribute Create(IElementCreateInfo elementCreateInfo)
        {
            DeleteVariantAttribute deleteVariantAttribute = new DeleteVariantAttribute();
            deleteVariantAttribute.Initialize(elementCreateInfo);
            return deleteVariantAttribute;
        }
        
        /// <summary>
        /// Populates the view for this element.
        /// <para/>EnsureView is called whenever the view element for this element is created or
        /// when INotifyEnsureView has invalidated the view.
        /// </summary>
        /// <param name="hints">Describes why the EnsureView call was made.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint picks between the fixed icon layout and the base list layout. A
            // bounds hint only reflows the outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // The base code for Node implements ListView layout
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the sizing, hotspots, and terminal locations for the icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Only the size is reset to 40 by 40, and Left and Top are kept. Inputs sit on the
            // left edge at x 0 and outputs on the right edge at x 40.
            Bounds = new SMRect(Left, Top, 40, 40);

            // OfType keeps the list order, so these indices match the accessor indices.
            var terminals = this._terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            
            // Outputs
            terminals[0].Hotspot = new SMPoint(40, 35);
            // Each output shares a y value with its input: variant at 5, name and found at 15,
            // error at 35. Moving one side without the other misaligns the icon's wiring rows.
            terminals[1].Hotspot = new SMPoint(40, 15);
            terminals[2].Hotspot = new SMPoint(40, 5);

            // Inputs
            terminals[3].Hotspot = new SMPoint(0, 35);
            terminals[4].Hotspot = new SMPoint(0, 15);
            terminals[5].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// Implements IDfirBuilderNodeProvider, which allows element implementations to build
        /// their own primitives. This is intended to be a stepping stone for building custom
        /// compiler based code generators for elements.
        /// </summary>
        /// <param name="terminalInfo">the mapping of Elements to their compiler assigned resources.</param>
        /// <param name="helper">Helper interface for building new node members.</param>
        /// <returns>The Dfir Node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper are not used, and the primitive is always created from
            // null.
            return NationalInstruments.VI.Dfir.DeleteVariantAttributePrimitive.Create(null);
        }

        /// <summary>
        /// <para>Override to return specific terminal id (or kind) overriding its derived implementation.</para>
        /// <para>Returning <c>null</c> indicates, use the default method to return the terminal id, which is implemented in
        /// the base terminal class.</para>
        /// </summary>
        /// <param name="terminal">The terminal to return kind for.</param>
        /// <returns>The specific terminal id (kind) string.</returns>
        public override string TerminalSpecificKind(
            NationalInstruments.SourceModel.Terminal terminal)
        {
            // Only the error in terminal gets the kind SpecificKind plus ".error in". Every other
            // terminal falls through to the base implementation.
            return terminal.OverrideSpecificTerminalId(this.ErrorInTerminal, this.SpecificKind + '.' + OverrideString, base.TerminalSpecificKind);
        }

        #region Public Properties

        /// <summary>
        /// Defines the node terminals. NodeTerminals are one type of indexed collection. The main difference is the
        /// behavior with regards to shifting
        /// of the indices: in IndexedCollection, if an item is inserted at position 2, any item at position 2 will
        /// be shifted to position 3.
        /// NodeTerminals on the other hand maintain their position in the list, regardless of what is inserted before it
        /// in the collections.
        /// Generally, any terminal on any element should be defined using this type of collection. It allows an added
        /// element to always have
        /// the same index.
        /// </summary>
        /// <value>The node terminals property symbol.</value>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<DeleteVariantAttribute>(NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
    }
}
