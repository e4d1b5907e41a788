/*
 * Base class for comparison nodes that carry a persisted, undoable ComparisonMode setting. The
 * mode is exposed as a static dynamic property with an enum serializer and a default of
 * CompareElements. The setter records each change with the transaction recruiter. Components come
 * from an owner collection that is created on first use. TransferProperties copies the mode to any
 * destination that also implements IComparisonModeProperty.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    
    public abstract class ComparisonNode : NationalInstruments.SourceModel.Node, IComparisonModeProperty
    {
        
        /// <summary>
        /// Both lambdas go through the ComparisonMode property, so a change made through the
        /// property symbol is also enlisted in the transaction.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol ComparisonModePropertySymbol = NationalInstruments.SourceModel.Element.ExposeStaticProperty<ComparisonNode>("ComparisonMode", ((obj) => 
                    {
                        return ((object)(obj.ComparisonMode));
                    }), ((obj, value) => 
                    {
                        obj.ComparisonMode = ((ComparisonMode)(value));
                    }), NationalInstruments.SourceModel.Persistence.PropertySerializers.CreateEnumSerializer<ComparisonMode>(), ((object)(NationalInstruments.VI.SourceModel.ComparisonMode.CompareElements)));
        
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<ComparisonNode>(NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        private ComparisonMode _comparisonMode;
        
        private NationalInstruments.SourceModel.OwnerComponentCollection? _components;
        
        protected ComparisonNode() : 
                base()
        {
        }
        
        /// <summary>
        /// Each concrete subclass reports which comparison it performs.
        /// </summary>
        public abstract ComparisonNodeKind Kind { get; }
        
        public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Element> Components
        {
            get
            {
                // The collection is created on first access and cached, so every later call
                // returns the same instance.
                return _components ?? (_components = new NationalInstruments.SourceModel.OwnerComponentCollection(this));
            }
        }
        
        public override void TransferProperties(NationalInstruments.SourceModel.Content destination, NationalInstruments.SourceModel.PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);
            IComparisonModeProperty? comparisonMode = destination as IComparisonModeProperty;
            // The base properties are transferred first. A destination without the interface keeps
            // its own mode.
            if ((comparisonMode != default(IComparisonModeProperty)))
            {
                comparisonMode.ComparisonMode = ComparisonMode;
            }
        }
        
        public ComparisonMode ComparisonMode
        {
            get
            {
                return _comparisonMode;
            }
            set
            {
                // The field is set before the change is enlisted. The enlisted callback writes
                // straight to the field, so undo and redo restore the value without going back
                // through this setter and enlisting again.
                ComparisonMode originalVal = _comparisonMode;
                _comparisonMode = value;
                TransactionRecruiter.EnlistPropertyItem<ComparisonMode>(this, "ComparisonMode", originalVal, _comparisonMode, ((x, _) => 
                        {
                            _comparisonMode = x;
                        }), NationalInstruments.SourceModel.TransactionHints.Semantic);
            }
        }
        
        public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor? concreteVisitor = visitor as IVirtualInstrumentVisitor;
            if ((concreteVisitor != default(IVirtualInstrumentVisitor)))
            {
                concreteVisitor.VisitComparisonNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
    }
}
