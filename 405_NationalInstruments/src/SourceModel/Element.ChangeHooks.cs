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
    }
}
