using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a ArrayToCluster primitive in the VI source model.
    /// </summary>
    public class ArrayToCluster : Primitive
    {
        #region Creation / Initialization / Disposal

        /// <summary>
        /// Create a new ArrayToCluster primitive node.
        /// </summary>
        /// <param name="elementCreateInfo">The create info bundle for the element.</param>
        /// <returns>A new ArrayToCluster primitive node.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ArrayToCluster Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ArrayToCluster();
            node.Initialize(elementCreateInfo);
            return node;
        }

        private ArrayToCluster()
        {
            // Both terminals start as Void, so neither declares an array or cluster type here.
            NodeTerminal termOut = new NodeTerminal(Direction.Output, SolvaNia.Void, "cluster");
            NodeTerminal termIn = new NodeTerminal(Direction.Input, SolvaNia.Void, "array");
            // The output comes first, matching indices 0 and 1 used by the terminal accessors.
            _terminals = ReadOnlyList.Create(termOut, termIn);

            SetIconViewGeometry();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the only output terminal.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the input terminal.
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Gets the components for ArrayToCluster primitives.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// Gets the XML element name for ArrayToCluster primitives.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// An integer representing the number of elements in the output cluster
        /// </summary>
        public uint NumberOfClusterElements
        {
            get
            {
                return _numberOfClusterElements;
            }
            set
            {
                // The old value is captured before assignment so the transaction can restore it.
                uint oldNumberOfClusterElements = _numberOfClusterElements;
                _numberOfClusterElements = value;

                // Registering the change with the transaction makes it undoable, and the callback
                // writes only the backing field, so undo or redo does not enlist a second
                // transaction.
                TransactionRecruiter.EnlistPropertyItem(this,
                   nameof(NumberOfClusterElements),
                   oldNumberOfClusterElements,
                   _numberOfClusterElements,
                   (localNumberOfClusterElements, reason) =>
                   {
                       _numberOfClusterElements = localNumberOfClusterElements;
                   },
                   TransactionHints.Semantic);
            }
        }

        #endregion

        #region MocElement implementation

        /// <summary>
        /// Accepts an IVirtualInstrumentVisitor.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)

        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitArrayToCluster(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Ensures a valid view geometry for an ArrayToCluster primitive
        /// </summary>
        /// <param name="hints">Hints to control the geometry update</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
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
                // A bounds change alone only re-places the list view outputs.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(Left, Top, 40, 20);

            var terms = _terminals.OfType<NodeTerminal>().ToArray();
            // Both hotspots sit at mid height of the 40 × 20 icon, on the left and right edges.
            terms[0].Hotspot = new SMPoint(40, 10);
            terms[1].Hotspot = new SMPoint(0, 10);
        }

        #endregion

        #region Private Members
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        /// <summary>
        /// A new node starts with nine cluster elements, while the property symbol below declares 0
        /// as its default.
        /// </summary>
        private uint _numberOfClusterElements = 9;

        /// <summary>
        /// PropertySymbol for the ArrayToCluster's NumberOfClusterElements
        /// </summary>
        public static readonly PropertySymbol NumberOfClusterElementsPropertySymbol = Element.ExposeStaticProperty<ArrayToCluster>(
            "NumberOfClusterElements",
            obj => obj.NumberOfClusterElements,
            (obj, value) => obj.NumberOfClusterElements = (uint)value,
            PropertySerializers.UnsignedIntegerSerializer,
            0);

        /// <summary>
        /// ArrayToCluster primitive name
        /// </summary>
        private const string ElementName = "ArrayToCluster";

        #endregion
    }
}
