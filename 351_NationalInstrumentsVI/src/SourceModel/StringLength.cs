using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;
using NationalInstruments.Common;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class that represents the StringLength VI class.
    /// </summary>
    public class StringLength : Primitive
    {
        private const string ElementName = "StringLength";

        private StringLength()
        {
            // The output is created first, so it sits at index 0 and the input at index 1; the
            // terminal accessors and SetIconViewGeometry depend on this order.
            NodeTerminal terminal0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.Int32, "length");
            NodeTerminal terminal1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.String, "string");
            _terminals = ReadOnlyList.Create(terminal0, terminal1);
            // Geometry is set at construction so a new node has a valid icon size before any
            // template hint arrives.
            SetIconViewGeometry();

        }

        /// <summary>
        /// Gets the output terminal for this primitive
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the input terminal for this primitive
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Gets the collection element components
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XName of the xml element
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Creates an instance of the StringLength class
        /// </summary>
        /// <param name="elementCreateInfo">Create information</param>
        /// <returns>StringLength</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static StringLength Create(IElementCreateInfo elementCreateInfo)
        {
            StringLength element = new StringLength();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Accept method for visitor pattern on this Element
        /// </summary>
        /// <param name="visitor">IElementVisitor instance</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitStringLength(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Ensures this element has the right view representation.
        /// </summary>
        /// <param name="hints">Hints specifying the type of processing required.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change relays out the whole node; a bounds change alone only moves list
            // view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the view geometry for iconic mode
        /// </summary>
        private void SetIconViewGeometry()
        {
            //Update the node size
            Bounds = new SMRect(Left, Top, 40f, 20f);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge of the 40 by 20 icon and the input on the left,
            // both at the same height.
            terminals[0].Hotspot = new SMPoint(40f, 5f);
            terminals[1].Hotspot = new SMPoint(0, 5f);
        }

        private readonly IReadOnlyList<NodeTerminal> _terminals;
    }
}
