/*
 * Abstract diagram node that holds a comparison mode, exposed through a static property symbol
 * with an enum serializer and a default of CompareElements. The mode setter records each change
 * with the transaction recruiter. TransferProperties copies the mode onto any destination that
 * accepts one. AcceptVisitor sends virtual instrument visitors to VisitComparisonNode and runs the
 * base traversal before or after that call, as the visitor's BaseCalling asks.
 */
using System.Collections.Generic;
using NationalInstruments.Core.NameGeneration;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Serializers.Compiler;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Abstract class that tells how a comparison node behaves.</summary>
    public abstract class ComparisonNode : Node, IComparisonModeProperty
    {
        private ComparisonMode _comparisonMode;

        /// <summary>
        /// Property symbol for the ComparisonMode property.
        /// </summary>
        public static readonly PropertySymbol ComparisonModePropertySymbol =
            Element.ExposeStaticProperty<ComparisonNode>("ComparisonMode",
            obj => obj.ComparisonMode,
            (obj, value) => obj.ComparisonMode = (ComparisonMode)value,
            PropertySerializers.CreateEnumSerializer<ComparisonMode>(),
            ComparisonMode.CompareElements);

        /// <summary>
        /// Property symbol for the Terminals property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            Node.ExposeFixedNodeTerminalsProperty<ComparisonNode>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Gets the kind of comparison node.
        /// </summary>
        public abstract ComparisonNodeKind Kind { get; }
        /// <summary>
        /// Created lazily by the Components getter; stays null until the first read.
        /// </summary>
        private OwnerComponentCollection _components;

        /// <summary>
        /// Initializes a new instance of the ComparisonNode class. 
        /// </summary>
        protected ComparisonNode()
        {
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            // The collection is built on the first read, and later reads return that same
            // instance.
            get { return _components ?? (_components = new OwnerComponentCollection(this)); }
        }

        /// <inheritdoc />
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);
            // A destination that does not implement IComparisonModeProperty receives only the base
            // properties.
            if (destination is IComparisonModeProperty comparisonModeProperty)
            {
                comparisonModeProperty.ComparisonMode = ComparisonMode;
            }
        }

        /// <summary>
        /// Gets or sets the ComparisonMode property.
        /// </summary>
        public ComparisonMode ComparisonMode
        {
            get
            {
                return _comparisonMode;
            }

            set
            {
                // The previous value is captured before the assignment so the transaction item can
                // restore it.
                ComparisonMode oldValue = _comparisonMode;
                _comparisonMode = value;
                // The restore callback writes the field, not the property, so undoing or redoing a
                // change does not enlist another transaction item.
                TransactionRecruiter.EnlistPropertyItem(this, "ComparisonMode", oldValue, _comparisonMode, (c, reason) => _comparisonMode = c, TransactionHints.Semantic);
            }
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor iviVisitor)
            {
                // With Pre the base traversal runs first, with Post it runs last, and with any
                // other BaseCalling value it is skipped for these visitors.
                if (iviVisitor.BaseCalling == ElementVisitorBaseCalling.Pre)
                {
                    base.AcceptVisitor(visitor);
                }

                iviVisitor.VisitComparisonNode(this);

                if (iviVisitor.BaseCalling == ElementVisitorBaseCalling.Post)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that are not virtual instrument visitors get only the base traversal.
                base.AcceptVisitor(visitor);
            }
        }
    }
}
