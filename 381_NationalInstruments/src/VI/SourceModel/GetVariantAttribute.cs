/*
 * Defines a diagram node whose terminal set depends on the GetAllAttributes flag. With the flag
 * off, the node has eight terminals: error out, value, found?, variant out, error in, default
 * value, name and variant. With the flag on, value and found? become the array outputs values and
 * names, and the default value and name inputs are dropped, leaving six terminals. The
 * GetAllAttributes setter reshapes the terminal collection in place and enlists the change in a
 * transaction, and EnsureView picks the icon layout matching the flag.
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
    /// Class GetVariantAttribute
    /// </summary>
    public class GetVariantAttribute : Node,
        IDfirBuilderNodeProvider
    {
        /// <summary>
        /// xml element name string
        /// </summary>
        public const string ElementName = "GetVariantAttribute";

        /// <summary>
        /// This collection supports RemoveAt and Insert, which SetNodeTerminals needs in order to
        /// reshape the node. Passing this makes the node the owner of the terminals.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        /// <summary>
        /// Starts false, which matches the eight-terminal layout built in the constructor and the
        /// false default of GetAllAttributesPropertySymbol.
        /// </summary>
        private bool _getAllAttributes;

        protected GetVariantAttribute()
        {
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output, PFTypes.Error, "error out"),
                new NodeTerminal(Direction.Output, PFTypes.Variant, "value"),
                new NodeTerminal(Direction.Output, PFTypes.Boolean, "found?"),
                new NodeTerminal(Direction.Output, PFTypes.Variant, "variant out"),
                new NodeTerminal(Direction.Input, PFTypes.Error, OverrideString), 
                new NodeTerminal(Direction.Input, PFTypes.Variant, "default value"), 
                new NodeTerminal(Direction.Input, PFTypes.String, "name"), 
                new NodeTerminal(Direction.Input, PFTypes.Variant, "variant")
            };
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <inheritdoc/>
        public override XName XmlElementName { get { return XName.Get(ElementName, VINode.VINamespaceName); } }

        /// <summary>
        /// create permissioned GetVariantAttribute, for parser
        /// </summary>
        /// <param name="elementCreateInfo">the element create info</param>
        /// <returns>the element</returns>
        [XmlParserFactoryMethod(ElementName, VINode.VINamespaceName)]
        public static GetVariantAttribute Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new GetVariantAttribute();
            retVal.Init(elementCreateInfo);
            return retVal;
        }
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Each geometry method indexes fixed positions, so the chosen method must
                    // match the current terminal count: six terminals when the flag is set, eight
                    // otherwise.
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

        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // the size of the bounds matches the toolbox icon size
            Bounds = new SMRect(Left, Top, 40, 40); 
            
            // Valid only for the eight-terminal layout, because the indices run up to 7.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // assign the hot spot points for default tunnel locations
            terminals[0].Hotspot = new SMPoint(40, 35);     //error out
            terminals[1].Hotspot = new SMPoint(40, 25);     //variant value
            terminals[2].Hotspot = new SMPoint(40, 15);     //found?
            terminals[3].Hotspot = new SMPoint(40, 5);      //variant out
            
            terminals[4].Hotspot = new SMPoint(0, 35);      // error in
            terminals[5].Hotspot = new SMPoint(0, 25);      // default value
            terminals[6].Hotspot = new SMPoint(0, 15);      // name
            terminals[7].Hotspot = new SMPoint(0, 5);       // variant
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Both arguments are ignored, and the same primitive factory call is made whichever
            // terminal layout is active.
            return NationalInstruments.VI.Dfir.GetVariantAttributePrimitive.Create(null);
        }

        public bool GetAllAttributes
        {
            get { return _getAllAttributes; }
            set
            {
                // Terminals are rebuilt only when the value actually flips, because
                // SetNodeTerminals assumes the collection holds the opposite layout. Setting the
                // same value again leaves the terminals untouched.
                var oldValue = _getAllAttributes;
                _getAllAttributes = value;
                if (oldValue != _getAllAttributes)
                {
                    SetNodeTerminals();
                }

                // The transaction item is enlisted on every set and records the old and new values
                // with a semantic hint. Its setter lambda assigns only the backing field.
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "GetAllAttributes",
                    oldValue,
                    _getAllAttributes,
                    (c, _) => _getAllAttributes = c,
                    TransactionHints.Semantic);
            }
        }

        private void SetNodeTerminals()
        {
            // Index 2 is removed before index 1, so index 1 still points at the second output.
            // Starting from the eight-terminal layout, the two removals leave error out, variant
            // out, error in, default value, name and variant.
            _terminals.RemoveAt(2);
            _terminals.RemoveAt(1);
            if (_getAllAttributes)
            {
                // With six items, Count - 3 is 3, which removes default value. With five items
                // left, Count - 2 is again 3, which removes name. That leaves error out, variant
                // out, error in and variant before the array outputs are inserted at positions 1
                // and 2.
                _terminals.RemoveAt(_terminals.Count - 3);
                _terminals.RemoveAt(_terminals.Count - 2);
                _terminals.Insert(1, new NodeTerminal(Direction.Output, PFTypes.VariantArray1D, "values"));
                _terminals.Insert(2, new NodeTerminal(Direction.Output, PFTypes.StringArray1D, "names"));
                SetIconViewGeometryForAllAttributes();
            }
            else
            {
                // Starting from the six-terminal layout, the removals leave error out, variant
                // out, error in and variant. Inserting at 1, 2, 5 and 6, in that order, restores
                // the eight-terminal order used by the constructor.
                _terminals.Insert(1, new NodeTerminal(Direction.Output, PFTypes.Variant, "value"));
                _terminals.Insert(2, new NodeTerminal(Direction.Output, PFTypes.Boolean, "found?"));
                _terminals.Insert(5, new NodeTerminal(Direction.Input, PFTypes.Variant, "default value"));
                _terminals.Insert(6, new NodeTerminal(Direction.Input, PFTypes.String, "name"));
                SetIconViewGeometry();
            }
        }

        private void SetIconViewGeometryForAllAttributes()
        {
            // Matches the six-terminal layout produced by SetNodeTerminals: four outputs on the
            // right edge at y = 35, 25, 15 and 5, and two inputs on the left edge at y = 35 and 5.
            Bounds = new SMRect(Left, Top, 40, 40);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // assign the hot spot points for default tunnel locations
            terminals[0].Hotspot = new SMPoint(40, 35);     //error out
            terminals[1].Hotspot = new SMPoint(40, 25);     //variant values
            terminals[2].Hotspot = new SMPoint(40, 15);     //names
            terminals[3].Hotspot = new SMPoint(40, 5);     //variant out

            terminals[4].Hotspot = new SMPoint(0, 35);     // error in
            terminals[5].Hotspot = new SMPoint(0, 5);      // variant
        }

        /// <summary>
        /// Accept an <see cref="IElementVisitor" />
        /// </summary>
        /// <param name="visitor">The <see cref="IElementVisitor" /> to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // For a VI visitor, the base visit runs before VisitGetVariantAttribute on
                // Prologue, after it on Epilogue, and not at all for any other BaseCalling value.
                // Visitors that are not VI visitors get only the base visit.
                if (visitor.BaseCalling == ElementVisitorBaseCalling.Prologue)
                {
                    base.AcceptVisitor(visitor);
                }
                
                virtualInstrumentVisitor.VisitGetVariantAttribute(this);

                if (visitor.BaseCalling == ElementVisitorBaseCalling.Epilogue)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Nodes the terminal property symbol
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<GetVariantAttribute>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        /// <summary>
        /// Gets all attributes property symbol
        /// </summary>
        public static readonly PropertySymbol GetAllAttributesPropertySymbol =
            Element.ExposeStaticProperty<GetVariantAttribute>(
                "GetAllAttributes",
                obj => obj.GetAllAttributes,
                (obj, value) => obj.GetAllAttributes = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        private NationalInstruments.SourceModel.Terminal ErrorInTerminal
        {
            // Index 4 holds error in under both layouts, so this lookup stays correct after
            // GetAllAttributes toggles.
            get { return this.Terminals.ElementAt(4); }
        }

        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Passes the error-in terminal, an override kind made from SpecificKind plus ".error
            // in", and the base method as a fallback to OverrideTerminalId, which picks the
            // result.
            return OverrideTerminalId.OverrideSpecificTerminalId(
                terminal,
                ErrorInTerminal,
                SpecificKind + "." + OverrideString,
                base.TerminalSpecificKind);
        }
        private const string OverrideString = "error in";
    }
}
