namespace NationalInstruments.SourceModel
{
    // Written new: the hooks the model's subclasses override (the model's common layer, the VI and the
    // diagram parts): a component inserted or removed, the element deleted, and its owner changed by a new
    // transaction (not by undo or redo).
    public abstract partial class Element
    {
        /// <summary>
        /// Called after a component was inserted (also when undo or redo puts it back).
        /// </summary>
        /// <param name="component">The component.</param>
        protected internal virtual void OnComponentInserted(Element component)
        {
        }

        /// <summary>
        /// Called after a component was removed (also when undo or redo takes it out).
        /// </summary>
        /// <param name="component">The component.</param>
        protected internal virtual void OnComponentRemoved(Element component)
        {
        }

        /// <summary>
        /// Called when the element is about to be deleted, before it leaves its owner.
        /// </summary>
        protected internal virtual void OnDeleting()
        {
        }

        /// <summary>
        /// Called after a new transaction (not undo or redo) moved the element to another owner or out of its owner.
        /// </summary>
        /// <param name="oldOwner">The owner before, or null.</param>
        protected internal virtual void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
        }

        /// <summary>
        /// Called after every change of the element's owner, by a new transaction, undo or redo alike (outside any
        /// transaction's recording: an override changes no model state that undo would have to restore).
        /// </summary>
        /// <param name="oldOwner">The owner before, or null.</param>
        protected internal virtual void OnEveryOwnerChangedNonTransacting(Element oldOwner)
        {
        }

        /// <summary>
        /// Gets the hints the move of the element to another owner (or out of its owner) is recorded with: semantic,
        /// unless the element's owner only changes how the model looks.
        /// </summary>
        /// <param name="newOwner">The owner after the move, or null.</param>
        /// <returns>The hints of the owner change.</returns>
        protected internal virtual TransactionHints GetTransactionHintsForOwnerChange(Element newOwner)
        {
            return TransactionHints.Semantic;
        }

        /// <summary>Gets the hints the element's next addition to an owner (or removal from it) is recorded with, when its adder
        /// names them (<see cref="AddComponent(Element, TransactionHints)"/>, <see cref="RemoveComponent(Element, TransactionHints)"/>), else null.</summary>
        internal TransactionHints? OwnerChangeHintsOverride { get; private set; }

        /// <summary>
        /// Adds a component at the end, its addition recorded with the hints given (a literal's facade is added as a
        /// visual change).
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="hints">The hints of the owner change.</param>
        public void AddComponent(Element component, TransactionHints hints)
        {
            component.OwnerChangeHintsOverride = hints;
            try
            {
                AddComponent(component);
            }
            finally
            {
                component.OwnerChangeHintsOverride = null;
            }
        }

        /// <summary>
        /// Removes a component, its removal recorded with the hints given (351's event structure takes its dynamic
        /// registration nodes out as a visual and semantic change).
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="hints">The hints of the owner change.</param>
        /// <returns>Whether it was a component of this element.</returns>
        public bool RemoveComponent(Element component, TransactionHints hints)
        {
            component.OwnerChangeHintsOverride = hints;
            try
            {
                return RemoveComponent(component);
            }
            finally
            {
                component.OwnerChangeHintsOverride = null;
            }
        }
    }
}
