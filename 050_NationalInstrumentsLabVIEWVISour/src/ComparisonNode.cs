using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Extends Node with <see cref="IComparisonModeProperty"/>
    /// </summary>
    public abstract class ComparisonNode : Node, IComparisonModeProperty
    {
        /// <inheritdoc/>
        public ComparisonMode ComparisonMode
        {
            get { return _comparisonMode; }

            set
            {
                // The old value is taken before assignment so the transaction records both sides
                // of the change.
                ComparisonMode old = _comparisonMode;
               
                _comparisonMode = value;

                // The undo action writes the field directly instead of going through this setter,
                // so undo does not enlist a second property change; no new transaction is opened,
                // so the change joins whichever one is already running.
                this.TransactionRecruiter.EnlistPropertyItem(this,
                    "ComparisonMode",
                    old,
                    _comparisonMode,
                    (c, _) => _comparisonMode = c,
                    TransactionHints.DontCreateTransaction);
            }
        }

        /// <summary>
        /// To acceptvisitor.
        /// </summary>
        /// <param name="visitor">visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Only virtual instrument visitors get a comparison-node callback; every other visitor
            // goes straight to the base traversal.
            var virtualVisitor = visitor as IVirtualInstrumentVisitor;

            if (virtualVisitor != null)
            {
                // If this visitor is from a type that subclasses IVirtualInstrument and wants
                // to be called before ProcessNode(this), call it.
                if (virtualVisitor.BaseCalling == ElementVisitorBaseCalling.Beginning)
                    base.AcceptVisitor(visitor);

                // Base traversal runs before this call, after it, or not at all, depending on the
                // visitor's BaseCalling; any other value skips the base visit entirely.
                virtualVisitor.VisitComparisonNode(this);

                // If this visitor is from a type that subclasses IVirtualInstrument and wants
                // to be called after ProcessNode(this), call it.
                if (virtualVisitor.BaseCalling == ElementVisitorBaseCalling.End)
                    base.AcceptVisitor(visitor);
            }
            else
                base.AcceptVisitor(visitor);
        }

        #region fields
        private ComparisonMode _comparisonMode;
        #endregion
    }
}
