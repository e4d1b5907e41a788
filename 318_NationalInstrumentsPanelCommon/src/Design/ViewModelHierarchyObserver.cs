using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// This class listens to changes in a model element hierarchy.
    /// </summary>
    public class ViewModelHierarchyObserver : IModelObserver
    {
        private readonly IModelNotificationManager _notificationManager;

        /// <summary>
        /// Occurs when a property on an attribute of element that changes that affects the hierarchy has changed.
        /// </summary>
        public event EventHandler<HierarchyAttributeChangedEventArgs> HierarchyAttributeChanged;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="notificationManager">The element change notification manager for the model element.</param>
        public ViewModelHierarchyObserver(IModelNotificationManager notificationManager)
        {
            _notificationManager = notificationManager;
        }

        /// <summary>
        /// Starts observing the root hierarchy and all of its components.
        /// </summary>
        /// <param name="root">The root element to start observing from.</param>
        public void ObserveHierarchy(Element root)
        {
            // Registration is recursive, so every descendant reports changes; elements added later
            // are picked up in ComponentAdded.
            _notificationManager.AddObserver(root, this);
            foreach (var component in root.Components)
            {
                ObserveHierarchy(component);
            }
        }

        /// <summary>
        /// Stops observing the root hierarchy and all of its components.
        /// </summary>
        /// <param name="root">the root element to stop observing.</param>
        public void StopObservingHierarchy(Element root)
        {
            // Removal mirrors ObserveHierarchy, so a subtree stops reporting once it is detached.
            _notificationManager.RemoveObserver(root, this);
            foreach (var component in root.Components)
            {
                StopObservingHierarchy(component);
            }
        }

        /// <summary>
        /// Called when a property of an Element has changed.    
        /// </summary>
        /// <param name="modelElement">The Element that changed its property.</param>
        /// <param name="propertyName">The name of the property that was changed.</param>
        /// <param name="transactionItem">The <see cref="TransactionItem"/> for the change.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            OnHierarchyAttributeChanged(new HierarchyAttributeChangedEventArgs(propertyName, transactionItem));
        }

        /// <summary>
        /// Called when a new child has been added to the Element.
        /// </summary>
        /// <param name="owner">The Element that owns the newly added component.</param>
        /// <param name="newComponent">The newly added component (child).</param>
        /// <param name="insertedAtIndex">The index where the new component was inserted.</param>
        /// <param name="transactionItem">The <see cref="TransactionItem"/> for the change.</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // New subtrees are observed before the event is raised, so handlers that run on the
            // event already see them observed.
            ObserveHierarchy(newComponent);
            // An empty property name marks a structural change rather than a property change.
            OnHierarchyAttributeChanged(new HierarchyAttributeChangedEventArgs(string.Empty, transactionItem));
        }

        /// <summary>
        /// Called when a component has been removed from an Element.
        /// </summary>
        /// <param name="owner">The Element that formerly owned the removed component.</param>
        /// <param name="oldComponent">The removed component (child).</param>
        /// <param name="transactionItem">The <see cref="TransactionItem"/> for the change.</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            StopObservingHierarchy(oldComponent);
            OnHierarchyAttributeChanged(new HierarchyAttributeChangedEventArgs(string.Empty, transactionItem));
        }

        /// <summary>
        /// Called when the Element has been detached from the application Element mode. 
        /// </summary>
        /// <param name="modelElement">The Element that has been detached.</param>
        /// <returns>Unused.</returns>
        public bool ModelDetached(Element modelElement)
        {
            // Detaching needs no cleanup here, since removal already stopped observation through
            // ComponentRemoved.
            return true;
        }

        /// <summary>
        /// Called when an attribute of an element that alters the size hierarchy has changed.
        /// </summary>
        /// <param name="e">The <see cref="HierarchyAttributeChangedEventArgs"/> describing the attribute and the transaction item for the event.</param>
        protected virtual void OnHierarchyAttributeChanged(HierarchyAttributeChangedEventArgs e)
        {
            HierarchyAttributeChanged?.Invoke(this, e);
        }
    }
}
