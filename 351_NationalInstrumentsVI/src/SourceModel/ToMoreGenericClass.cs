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
    /// Diagram node that casts a class reference to a more generic class. Its terminals are typed
    /// Void at construction.
    /// </summary>
    public class ToMoreGenericClass : Primitive
    {
        private const string ElementName = "ToMoreGenericClass";
        /// <summary>
        /// Unlike the conversion nodes, this list puts its inputs first: 0 is the input reference,
        /// 1 the target class, 2 the output. The properties and hotspots use these indices.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Private so that instances come only from Create, which runs Initialize after the
        /// terminals exist.
        /// </summary>
        private ToMoreGenericClass()
        {
            var inReferenceTerminal = new NodeTerminal(Direction.Input, SolvaNia.Void, "reference");
            var typeTerminal = new NodeTerminal(Direction.Input, SolvaNia.Void, "target class");
            var outReferenceTerminal = new NodeTerminal(Direction.Output, SolvaNia.Void, "generic class reference");
            _terminals = ReadOnlyList.Create(inReferenceTerminal, typeTerminal, outReferenceTerminal);
            // Gives a new node its icon bounds and hotspots before any layout hint arrives.
            SetIconViewGeometry();
        }

        #region Public Properties

        /// <summary>
        /// Gets the NodeTerminal for the input reference of the node
        /// </summary>
        public NodeTerminal ReferenceInTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the NodeTerminal for the type of the node
        /// </summary>
        public NodeTerminal TypeTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Gets the NodeTerminal for the output reference of the node
        /// </summary>
        public NodeTerminal ReferenceOutTerminal
        {
            get
            {
                return _terminals[2];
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
        [XmlParserFactoryMethod(ToMoreGenericClass.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ToMoreGenericClass Create(IElementCreateInfo elementCreateInfo)
        {
            ToMoreGenericClass toMoreGenericClass = new ToMoreGenericClass();
            toMoreGenericClass.Initialize(elementCreateInfo);
            return toMoreGenericClass;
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
                viVisitor.VisitToMoreGenericClass(this);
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
            // Icon is 40 by 20, larger than the single-input conversions, to fit a third terminal
            // on the top edge.
            Bounds = new SMRect(Left, Top, 40, 20);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The reference input is on the left at (0, 5), the target class is at top centre (20,
            // 0), and the output is on the right at (40, 5).
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(20, 0);
            terminals[2].Hotspot = new SMPoint(40, 5);
        }

        #endregion
    }
}
