/*
 * Models a diagram node with one input terminal named "array" and one output named "cluster", both
 * typed Void when created, plus an undoable count of cluster elements that defaults to 9. The
 * parser builds an instance through Create, which runs the constructor to make the terminals and
 * icon geometry and then calls Init. After that, EnsureView reshapes the node when view hints
 * arrive, and AcceptVisitor routes visitors to the VI-specific visit method.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Array to Cluster primitive.
    /// </summary>
    public class ArrayToCluster : Primitive
    {
        public const string ElementName = "ArrayToCluster";

        #region Terminals

        /// <summary>
        /// The node's terminals.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

		/// <include file='IncludeExtra.xml' path='MyDoc/Member[@name="Accept"]/*'/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Visitors that are not VI visitors get only the base traversal. For a VI visitor, the
			// BaseCalling setting decides whether the base traversal runs before the node-specific
			// visit or after it, and any other value skips it.
			IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
			if (viVisitor != null)
			{
				if (visitor.BaseCalling == ElementVisitorBaseCalling.BeforeElement)
					base.AcceptVisitor(visitor);
				viVisitor.VisitArrayToCluster(this);
				if (visitor.BaseCalling == ElementVisitorBaseCalling.AfterElement)
					base.AcceptVisitor(visitor);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the number of terminals which the array expands into.
        /// </summary>
        public uint NumberOfClusterElements
        {
            get => _numberOfClusterElements;
            set
            {
                uint oldValue = _numberOfClusterElements;
                _numberOfClusterElements = value;
                // The field is assigned before enlisting, so the transaction records both the old
                // and the new value. The undo/redo callback writes the field directly rather than
                // through this setter, so replaying it does not enlist a second time. Setting the
                // same value again still enlists an item.
                this.TransactionRecruiter.EnlistPropertyItem(this, nameof(NumberOfClusterElements), oldValue, _numberOfClusterElements, (item, _) => _numberOfClusterElements = item, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// This is the same 9 that is given as the default to the property symbol below, so keep
        /// the two in step.
        /// </summary>
        private uint _numberOfClusterElements = 9;

        /// <summary>
        /// Gets the property symbol for the <see cref="NumberOfClusterElements"/> property.
        /// </summary>
        public static readonly PropertySymbol NumberOfClusterElementsPropertySymbol = ExposeStaticProperty<ArrayToCluster>(nameof(NumberOfClusterElements), obj => obj.NumberOfClusterElements, (obj, value) => obj.NumberOfClusterElements = (uint)value, PropertySerializers.UnsignedIntegerSerializer, 9u);

        #endregion
		
        #region Construction

        /// <summary>
        /// Initializes a new instance of the ArrayToCluster class.
        /// </summary>
        protected ArrayToCluster()
        {
            // Populate terminals.
            _terminals = new TwoItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Void, "cluster"),
                
                Item1 = new NodeTerminal(Direction.Input, PFTypes.Void, "array"),
            };

            // This runs here so that a newly built node already has bounds and hotspots before any
            // view hint reaches EnsureView.
            SetIconViewGeometry();
        }

        #endregion

        #region Components

        /// <inheritdoc/>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        #endregion

        #region XmlParsing

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VISourceModelNamespaceHelpers.NamespaceName);

        #endregion

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.ArrayToCluster; }
        }

        /// <summary>
        /// Factory method for this class. The parser will call this method to create an instance of ArrayToCluster.
        /// </summary>
		/// <param name="elementCreateInfo">The element creation info</param>
		/// <returns>An instance of ArrayToCluster.</returns>
        [XmlParserFactoryMethod(ElementName, VISourceModelNamespaceHelpers.NamespaceName)]
        public static ArrayToCluster Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor builds both terminals, so they exist before Init applies the
            // creation info.
            ArrayToCluster vi = new ArrayToCluster();
            vi.Init(elementCreateInfo);
            return vi;
        }

        #region Views

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the whole layout for the current template, while a hint
            // that carries only bounds just repositions the list-view outputs. A hint with neither
            // does nothing.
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

        /// <summary>
        /// Sets the icon geometries.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 20);
            // The indexing relies on OfType keeping the enumeration order, so index 0 is the
            // "cluster" output and index 1 is the "array" input.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // In the 40 by 20 icon, the output sits mid-height on the right edge at (40, 10) and
            // the input sits mid-height on the left edge at (0, 10). Left and Top are kept, so the
            // node does not move.
            terminals[0].Hotspot = new SMPoint(40, 10);
            terminals[1].Hotspot = new SMPoint(0, 10);
        }

        #endregion
    }
}
