using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class representing the Get Variant Attribute node in the LabVIEW API. The Get Variant Attribute node retrieves 
    /// an attribute from a variant. The attribute may contain one or more associated (name, value) pairs. 
    /// </summary>
    public class GetVariantAttribute : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Serialized element name; the XML parser factory on Create is keyed to it, so renaming it
        /// breaks loading of saved diagrams.
        /// </summary>
        private const string ElementName = "GetVariantAttribute";
        private readonly OwnerComponentCollection _terminals;
        /// <summary>
        /// Selects the terminal layout. Every index-based terminal getter below reads this flag, so
        /// it must always agree with the current contents of _terminals.
        /// </summary>
        private bool _getAllAttributes = false;
        /// <summary>
        /// Name of the error input terminal. TerminalSpecificKind builds that terminal's specific
        /// kind from the same text.
        /// </summary>
        private const string OverrideString = "error in";

        /// <summary>
        /// PropertySymbol for the NodeTerminals property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<GetVariantAttribute>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// PropertySymbol for the GetAllAttributes property.
        /// </summary>
        public static readonly PropertySymbol GetAllAttributesPropertySymbol = ExposeStaticProperty<GetVariantAttribute>(
            nameof(GetAllAttributes),
            obj => obj.GetAllAttributes,
            (obj, value) => obj.GetAllAttributes = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Initializes a new instance of <see cref="GetVariantAttribute"/>.
        /// </summary>
        private GetVariantAttribute()
        {
            // Outputs come first (0-3), then inputs (4-7). The getters read terminals by these
            // positions, so the order must not change without updating them and the hotspot
            // tables.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output,              // Output Terminal definitions.
                                SolvaNia.Error,
                                "error out"),
                new NodeTerminal(Direction.Output,
                                SolvaNia.Variant,
                                "value"),
                new NodeTerminal(Direction.Output,
                                SolvaNia.Boolean,
                                "found?"),
                new NodeTerminal(Direction.Output,
                                SolvaNia.Variant,
                                "variant out"),

                new NodeTerminal(Direction.Input,               // Input Terminal definitions.
                                SolvaNia.Error,
                                OverrideString),
                new NodeTerminal(Direction.Input,
                                SolvaNia.Variant,
                                "default value"),
                new NodeTerminal(Direction.Input,
                                SolvaNia.String,
                                "name"),
                new NodeTerminal(Direction.Input,
                                SolvaNia.Variant,
                                "variant")
                                };

            // Sets bounds and hotspots for the eight-terminal layout; a new node always starts
            // with GetAllAttributes false.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            // Indexes 0 to 4 hold the same terminal in both modes, so these getters ignore the
            // flag.
            get { return (NodeTerminal)_terminals[0]; }
        }

        /// <summary>
        /// Gets the value out terminal.
        /// </summary>
        public NodeTerminal ValueOutTerminal
        {
            get { return (NodeTerminal)_terminals[1]; }
        }

        /// <summary>
        /// Gets the found out terminal.
        /// </summary>
        public NodeTerminal FoundTerminal
        {
            get { return (NodeTerminal)_terminals[2]; }
        }

        /// <summary>
        /// Gets the variant out terminal.
        /// </summary>
        public NodeTerminal VariantOutTerminal
        {
            get { return (NodeTerminal)_terminals[3]; }
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get { return (NodeTerminal)_terminals[4]; }
        }

        /// <summary>
        /// Gets the default terminal. Returns null if this is a Get All Attributes node.
        /// </summary>
        public NodeTerminal DefaultValueTerminal
        {
            // In Get All Attributes mode, index 5 holds the variant input, so this getter returns
            // null rather than the wrong terminal.
            get { return _getAllAttributes ? null : (NodeTerminal)_terminals[5]; }
        }

        /// <summary>
        /// Gets the name terminal. Returns null if this is a Get All Attributes node.
        /// </summary>
        public NodeTerminal NameTerminal
        {
            // In Get All Attributes mode, index 6 does not exist (only six terminals), so this
            // getter returns null.
            get { return _getAllAttributes ? null : (NodeTerminal)_terminals[6]; }
        }

        /// <summary>
        /// Gets the variant in terminal.
        /// </summary>
        public NodeTerminal VariantInTerminal
        {
            // The variant input is always the last terminal: index 7 of eight in single-attribute
            // mode, index 5 of six in Get All Attributes mode.
            get { return (NodeTerminal)_terminals[_getAllAttributes ? 5 : 7]; }
        }

        /// <summary>
        /// Gets an IEnumerable of Elements that contains all of the terminals of the node.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XmlElementName.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        #region IPersistable

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "NationalInstruments.VI.SourceModel.GetVariantAttribute.Create(NationalInstruments.SourceModel.IElementCreateInfo)", Justification = "Repo rule: No tests for auto-generating L1 code.")]
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This factory method will get called through reflection.")]
        [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.StartsWith(System.String)", Justification = "Repo rule: No test for auto-generated L1 code.")]
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Repo rule: No test for auto-generated L1 code.")]
        public static GetVariantAttribute Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so loading and creation both go through this factory.
            // The node is built in single-attribute mode; any stored GetAllAttributes value is
            // applied later through its property setter.
            var element = new GetVariantAttribute();
            element.Initialize(elementCreateInfo);
            return element;
        }

        // The following is generated by the PersistableImplementor:

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change redoes the full layout for the new view. A bounds-only change just
            // repositions the list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    if (_getAllAttributes)
                    {
                        SetIconViewGeometryForAllAttributes();
                    }
                    else
                    {
                        SetIconViewGeometry();
                    }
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
        #endregion

        #region Geometry

        private void SetIconViewGeometry()
        {
            Bounds = new Core.SMRect(Left, Top, 40, 40);
            // The hotspot indexes match the _terminals order, so this needs the eight-terminal
            // layout. On the six-terminal layout, terminals[6] would be out of range.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Outputs sit on the right edge (x = 40), 10 units apart from y = 35 up to y = 5.
            // Inputs mirror them on the left edge (x = 0).
            terminals[0].Hotspot = new Core.SMPoint(40, 35);
            terminals[1].Hotspot = new Core.SMPoint(40, 25);
            terminals[2].Hotspot = new Core.SMPoint(40, 15);
            terminals[3].Hotspot = new Core.SMPoint(40, 5);
            terminals[4].Hotspot = new Core.SMPoint(0, 35);
            terminals[5].Hotspot = new Core.SMPoint(0, 25);
            terminals[6].Hotspot = new Core.SMPoint(0, 15);
            terminals[7].Hotspot = new Core.SMPoint(0, 5);
        }
        #endregion

        /// <summary>
        /// Creates and returns a DFIR node that will represent this node during graph building
        /// </summary>
        /// <param name="terminalInfo">
        /// Used for associating terminals on this Primitive with terminals on the DFIR node. Users should call
        /// AssociateTerminalByIdentifier(int pluginNodeTerminalIdentifier, <see cref="InputTerminal"/> destinationTerminal)
        /// for each input <see cref="NodeTerminal"/> and 
        /// AssociateTerminalByIdentifier(int pluginNodeTerminalIdentifier, <see cref="OutputTerminal"/> sourceTerminal)
        /// for each output <see cref="NodeTerminal"/> on the node.
        /// </param>
        /// <param name="helper">
        /// Provides information about the <see cref="NationalInstruments.SourceModel.Element"/> required for the creation of a DFIR node.
        /// </param>
        /// <returns>
        /// A DSIR node that represents this Element in the graph.
        /// </returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // In Get All Attributes mode, index 1 and 2 hold the "values" and "names" terminals.
            // They are passed as ValueOutTerminal and FoundTerminal, so the DFIR node is expected
            // to interpret those two by its own GetAllAttributes flag, which is copied here.
            GetVariantAttributePrimitive dfirNode = GetVariantAttributePrimitive.Create(null);
            // wire up properties
            dfirNode.GetAllAttributes = GetAllAttributes;
            //Wire up terminals
            terminalInfo.AssociateTerminalByIdentifier(ErrorOutTerminal.TerminalIdentifier, dfirNode.ErrorOutTerminal);
            terminalInfo.AssociateTerminalByIdentifier(ValueOutTerminal.TerminalIdentifier, dfirNode.ValueOutTerminal);
            terminalInfo.AssociateTerminalByIdentifier(FoundTerminal.TerminalIdentifier, dfirNode.FoundTerminal);
            terminalInfo.AssociateTerminalByIdentifier(VariantOutTerminal.TerminalIdentifier, dfirNode.VariantOutTerminal);
            terminalInfo.AssociateTerminalByIdentifier(ErrorInTerminal.TerminalIdentifier, dfirNode.ErrorInTerminal);
            // DefaultValueTerminal and NameTerminal are null in Get All Attributes mode.
            // Dereferencing them there would throw.
            if (!_getAllAttributes)
            {
                terminalInfo.AssociateTerminalByIdentifier(DefaultValueTerminal.TerminalIdentifier, dfirNode.DefaultValueTerminal);
                terminalInfo.AssociateTerminalByIdentifier(NameTerminal.TerminalIdentifier, dfirNode.NameTerminal);
            }
            terminalInfo.AssociateTerminalByIdentifier(VariantInTerminal.TerminalIdentifier, dfirNode.VariantInTerminal);

            return dfirNode;
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether this should be a "Get All Attributes" variant. If "Get All Attributes"
        /// is true, the "default" and "name" input terminals will be deleted, and output terminals "values" and "names" of type
        /// 1D arrays will be added.
        /// </summary>
        public bool GetAllAttributes
        {
            get { return _getAllAttributes; }
            set
            {

                // Terminals are rebuilt only on an actual change. SetNodeTerminals assumes the
                // collection is in the opposite mode's layout, so running it twice for one value
                // would remove the wrong terminals.
                bool oldValue = _getAllAttributes;
                _getAllAttributes = value;
                if (oldValue != _getAllAttributes)
                {
                    SetNodeTerminals();
                }
                // Records the change for undo and redo. The undo callback restores only the field,
                // not the terminal collection.
                this.TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "GetAllAttributes",
                    oldValue,
                    _getAllAttributes,
                    (i, _) => _getAllAttributes = i,
                    TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Arranges the nodes terminals based on the value of <see cref="GetAllAttributes"/>.
        /// </summary>
        private void SetNodeTerminals()
        {
            // four rhs terminals always remain at 0,1,2,3
            _terminals.RemoveAt(2);
            // Removes index 2 first so that index 1 still points at the other output. In either
            // mode, this drops the two mode-specific outputs and leaves [error out, variant out,
            // error in, ...].
            _terminals.RemoveAt(1);

            // The worked index sequences below assume the collection held the opposite mode's
            // layout on entry.
            if (_getAllAttributes)
            {
                // last two lhs terminals always remain. Make closest to top.
                _terminals.RemoveAt(_terminals.Count - 3);
                // From [error out, variant out, error in, default value, name, variant], with
                // Count = 6: removing index 3 drops "default value". Count is now 5, so removing
                // index 3 again drops "name". That leaves [error out, variant out, error in,
                // variant].
                _terminals.RemoveAt(_terminals.Count - 2);

                _terminals.Insert(1, new NodeTerminal(Direction.Output,
                                SolvaNia.VariantArray1D,
                                "values"));

                // The result is [error out, values, names, variant out, error in, variant], six
                // terminals with the variant input at index 5, as VariantInTerminal expects.
                _terminals.Insert(2, new NodeTerminal(Direction.Output,
                                SolvaNia.StringArray1D,
                                "names"));

                SetIconViewGeometryForAllAttributes();
            }
            else
            {
                // variant attribute output belongs at index one.
                _terminals.Insert(1, new NodeTerminal(Direction.Output,
                                SolvaNia.Variant,
                                "value"));

                // found? belongs by default value
                _terminals.Insert(2, new NodeTerminal(Direction.Output,
                                SolvaNia.Boolean,
                                "found?"));

                // new terminals on the left. default goes with the other value terminal, name goes between.
                _terminals.Insert(5, new NodeTerminal(Direction.Input,
                                SolvaNia.Variant,
                                "default value"));

                // Starting from [error out, variant out, error in, variant], the four inserts give
                // [error out, value, found?, variant out, error in, default value, name, variant].
                // This is the constructor's order again, so the eight-index getters and
                // SetIconViewGeometry apply.
                _terminals.Insert(6, new NodeTerminal(Direction.Input,
                                SolvaNia.String,
                                "name"));

                SetIconViewGeometry();
            }
        }

        /// <summary>
        /// Sets the geoemetry for "Get All Attributes".
        /// </summary>
        private void SetIconViewGeometryForAllAttributes()
        {
            // Same 40 x 40 box as the single-attribute layout. Only the two remaining inputs
            // change position.
            Bounds = new Core.SMRect(Left, Top, 40, 40);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new Core.SMPoint(40, 35);
            terminals[1].Hotspot = new Core.SMPoint(40, 25);
            terminals[2].Hotspot = new Core.SMPoint(40, 15);
            terminals[3].Hotspot = new Core.SMPoint(40, 5);
            terminals[4].Hotspot = new Core.SMPoint(0, 35);
            // The variant input moves to the top-left slot (y = 5), the same spot it uses in the
            // eight-terminal layout. This leaves y = 25 and y = 15 on the left edge empty.
            terminals[5].Hotspot = new Core.SMPoint(0, 5);
        }

        /// <inheritdoc cref="INamedTerminalHost" />
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Gives the error input a specific kind of SpecificKind + ".error in". All other
            // terminals fall back to the base implementation.
            return OverrideTerminalId.OverrideSpecificTerminalId(terminal, ErrorInTerminal, this.SpecificKind + ".error in", base.TerminalSpecificKind);
        }
    }
}
