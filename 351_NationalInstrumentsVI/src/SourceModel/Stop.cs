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
    /// Node that represents the Stop primitive.
    /// </summary>
    public class Stop : Primitive
    {
        private const string ElementName = "Stop";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Single boolean input; the node has no outputs.
        /// </summary>
        private Stop()
        {
            NodeTerminal terminal0 = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "stop? (T)");
            _terminals = ReadOnlyList.ToReadOnlyList(terminal0);
            // Geometry is set at construction so a new node has a valid icon size before any
            // template hint arrives.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Termianl representing the stop? input
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// Gets the collection element components
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Element> Components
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
        /// Creates an instance of the Stop class
        /// </summary>
        /// <param name="elementCreateInfo">Create information</param>
        /// <returns>Stop</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Stop Create(IElementCreateInfo elementCreateInfo)
        {
            Stop element = new Stop();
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
                viVisitor.VisitStop(this);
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
            Bounds = new SMRect(Left, Top, 30f, 30f);
            
            // The single input sits at the left edge, halfway down the 30 by 30 icon.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(0, 15f);
        }
    }
}
