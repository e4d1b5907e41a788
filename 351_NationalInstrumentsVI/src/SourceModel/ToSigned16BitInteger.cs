using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Diagram node for converting its "number" input, typed Double, to a 16-bit integer. The
    /// output terminal is declared as Int16.
    /// </summary>
    [ExportOverloadInformation("NI:ToSigned16BitInteger")]
    public class ToSigned16BitInteger : Primitive
    {
        private const string ElementName = "ToSigned16BitInteger";
        /// <summary>
        /// Terminal order is fixed: index 0 is the output, index 1 the input. The terminal
        /// properties and the icon hotspots all depend on this order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Private so that instances come only from Create, which runs Initialize after the
        /// terminals exist.
        /// </summary>
        private ToSigned16BitInteger()
        {
            var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Int16, "16bit integer");
            var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "number");
            _terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);
            // Gives a new node its icon bounds and hotspots before any layout hint arrives.
            SetIconViewGeometry();
        }

        #region Public Properties

        /// <summary>
        /// Gets the NodeTerminal for the output of the node
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the NodeTerminal for the input of the node
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Gets the components of the Component Tree.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// Gets the XName (qualified name) associated with this element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Factory Method for Construction of the element..
        /// </summary>
        [XmlParserFactoryMethod(ToSigned16BitInteger.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ToSigned16BitInteger Create(IElementCreateInfo elementCreateInfo)
        {
            ToSigned16BitInteger toSigned16BitInteger = new ToSigned16BitInteger();
            toSigned16BitInteger.Initialize(elementCreateInfo);
            return toSigned16BitInteger;
        }

        #endregion
        #region Element Definition Overrides

        /// <summary>
        /// Allows a visitor access to this element.
        /// </summary>
        /// <param name="visitor">The visitor trying to access this element.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A VI visitor gets the type-specific callback; any other visitor falls back to the
            // generic element handling in the base class.
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitToSigned16BitInteger(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        #region Layout Logic

        /// <summary>
        /// Performs layout for the Node
        /// </summary>
        /// <param name="hints">Layout hints</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout; a bounds change alone only repositions
            // the list-view outputs.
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

        private void SetIconViewGeometry()
        {
            // Icon is 30 by 10, and only its position is kept from the current bounds.
            Bounds = new SMRect(Left, Top, 30, 10);

            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge at mid-height (30, 5), and the input sits 3 units
            // in from the left edge.
            terminals[0].Hotspot = new SMPoint(30, 5);
            terminals[1].Hotspot = new SMPoint(3, 5);
        }

        #endregion
    }
}
