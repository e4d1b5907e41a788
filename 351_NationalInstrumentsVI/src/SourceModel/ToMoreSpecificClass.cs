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
    /// Diagram node that casts a class reference to a more specific class and carries error in and
    /// error out terminals.
    /// </summary>
    public class ToMoreSpecificClass : Primitive
    {
        private const string ElementName = "ToMoreSpecificClass";
        /// <summary>
        /// Five terminals in fixed order: 0 is the output reference, 1 error out, 2 the target
        /// class, 3 the input reference, 4 error in. The properties and hotspots use these indices.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Private so that instances come only from Create, which runs Initialize after the
        /// terminals exist.
        /// </summary>
        private ToMoreSpecificClass()
        {
            var outReferenceTerminal = new NodeTerminal(Direction.Output, SolvaNia.Void, "specific class reference");
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var typeTerminal = new NodeTerminal(Direction.Input, SolvaNia.Void, "target class");
            var inReferenceTerminal = new NodeTerminal(Direction.Input, SolvaNia.Void, "reference");
            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            _terminals = ReadOnlyList.Create(outReferenceTerminal, errorOutTerminal, typeTerminal, inReferenceTerminal, errorInTerminal);
            // Gives a new node its icon bounds and hotspots before any layout hint arrives.
            SetIconViewGeometry();
        }

        #region Public Properties

        /// <summary>
        /// Gets the NodeTerminal for the output reference of the node
        /// </summary>
        public NodeTerminal ReferenceOutTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the NodeTerminal for the output error of the node
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Gets the NodeTerminal for the type of the node
        /// </summary>
        public NodeTerminal TypeTerminal
        {
            get
            {
                return _terminals[2];
            }
        }

        /// <summary>
        /// Gets the NodeTerminal for the input reference of the node
        /// </summary>
        public NodeTerminal ReferenceInTerminal
        {
            get
            {
                return _terminals[3];
            }
        }

        /// <summary>
        /// Gets the NodeTerminal for the input error of the node
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return _terminals[4];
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
        [XmlParserFactoryMethod(ToMoreSpecificClass.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ToMoreSpecificClass Create(IElementCreateInfo elementCreateInfo)
        {
            ToMoreSpecificClass toMoreSpecificClass = new ToMoreSpecificClass();
            toMoreSpecificClass.Initialize(elementCreateInfo);
            return toMoreSpecificClass;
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
                viVisitor.VisitToMoreSpecificClass(this);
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
            // Icon is 40 by 20, with references in the upper row (y 5) and errors in the lower row
            // (y 15).
            Bounds = new SMRect(Left, Top, 40, 20);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The outputs sit on the right edge (x 40), the inputs on the left edge (x 0), and the
            // target class at top centre (20, 0).
            terminals[0].Hotspot = new SMPoint(40, 5);
            terminals[1].Hotspot = new SMPoint(40, 15);
            terminals[2].Hotspot = new SMPoint(20, 0);
            terminals[3].Hotspot = new SMPoint(0, 5);
            terminals[4].Hotspot = new SMPoint(0, 15);
        }

        #endregion
    }
}
