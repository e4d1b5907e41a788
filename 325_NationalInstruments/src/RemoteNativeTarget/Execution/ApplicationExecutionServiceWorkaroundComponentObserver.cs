using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Written new (declared nowhere in the tree): the application execution service's observer of its component and of the
    /// target-scoping namespaces under it. Components added to or removed from them are handed to the service's
    /// ComponentAddedWorkaround / ComponentRemovedWorkaround, also when the component was loaded as part of a document.
    /// </summary>
    internal sealed class ApplicationExecutionServiceWorkaroundComponentObserver : IModelObserver
    {
        private readonly ApplicationExecutionService _service;

        public ApplicationExecutionServiceWorkaroundComponentObserver(ApplicationExecutionService service)
        {
            _service = service;
        }

        /// <summary>Starts observing the loaded component definition.</summary>
        public void OnModelLoaded(ComponentDefinition componentDefinition)
        {
            componentDefinition?.AddObserver(this);
        }

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            _service.ComponentAddedWorkaround(owner, newComponent, insertedAtIndex, transactionItem);
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            _service.ComponentRemovedWorkaround(owner, oldComponent, transactionItem);
        }

        public bool ModelDetached(Element modelElement) => false;
    }
}
