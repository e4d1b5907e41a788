// Written new (declared in no part): the referenced file service of an envoy whose definition holds the file's content
// itself (267's text-code service derives from it and observes its definition through it).
namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A referenced file service whose file's content lives in the envoy's definition: it observes the definition it is
    /// added to as an observer (<see cref="HandleModelPropertyChanged"/>) and tells how many users keep the file.
    /// </summary>
    public abstract class EmbeddedReferencedFileService : ReferencedFileService, IModelObserver
    {
        /// <summary>Gets the number of users that keep the file in memory: by default the locks taken on the envoy's
        /// source file.</summary>
        public virtual int UsageCount => (Envoy as SourceFileReference)?.FileLockCount ?? 0;

        /// <summary>Called when a property of an observed element changed; nothing by default.</summary>
        /// <param name="modelElement">The element.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="transactionItem">The item that made the change.</param>
        protected virtual void HandleModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        void IModelObserver.ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            HandleModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <inheritdoc />
        void IModelObserver.ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        void IModelObserver.ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        bool IModelObserver.ModelDetached(Element modelElement) => false;
    }
}
