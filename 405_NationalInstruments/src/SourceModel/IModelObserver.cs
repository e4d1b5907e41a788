namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Observes the changes of a model as the transaction items that make them are applied (done, undone or redone).
    /// </summary>
    public interface IModelObserver
    {
        /// <summary>Called when a property of an element changed.</summary>
        /// <param name="modelElement">The element.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="transactionItem">The item that made the change.</param>
        void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem);

        /// <summary>Called when a component was added to an element.</summary>
        /// <param name="owner">The owner.</param>
        /// <param name="newComponent">The added component.</param>
        /// <param name="insertedAtIndex">Its index among the owner's components.</param>
        /// <param name="transactionItem">The item that made the change.</param>
        void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem);

        /// <summary>Called when a component was removed from an element.</summary>
        /// <param name="owner">The owner.</param>
        /// <param name="oldComponent">The removed component.</param>
        /// <param name="transactionItem">The item that made the change.</param>
        void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem);

        /// <summary>
        /// Invoked after the observed element left its tree.
        /// </summary>
        /// <param name="modelElement">The element.</param>
        /// <returns>Whether the observer handled it.</returns>
        bool ModelDetached(Element modelElement);
    }
}
