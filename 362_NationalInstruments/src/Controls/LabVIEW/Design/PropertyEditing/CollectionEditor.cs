using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// A control for providing a UI environment for editing data in an <see cref="ItemsControl"/>.
    /// </summary>
    public class CollectionEditor : ItemsControl
    {
        #region Protected Methods

        /// <summary>
        /// Gets the element that is used to display the specified item.
        /// </summary>
        /// <returns>A <see cref="DependencyObject"/>.</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every item is shown in a CollectionEditorItem so that each row has a Remove button
            // this editor can listen to.
            return new CollectionEditorItem();
        }

        /// <summary>
        /// Prepares the specified element to display the specified item. 
        /// </summary>
        /// <param name="element">The element that is used to display the given item.</param>
        /// <param name="item">The item to display.</param>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            CollectionEditorItem editorItem = element as CollectionEditorItem;
            if (editorItem != null)
            {
                // Containers can be reused for other items, so the handler added here is removed
                // in ClearContainerForItemOverride to avoid a second subscription.
                editorItem.RemoveItem += OnRemoveItem;
            }
        }

        /// <summary>
        /// Undoes the effects of the PrepareContainerForItemOverride method. 
        /// </summary>
        /// <param name="element">The container element.</param>
        /// <param name="item">The item.</param>
        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            CollectionEditorItem editorItem = element as CollectionEditorItem;
            if (editorItem != null)
            {
                editorItem.RemoveItem -= OnRemoveItem;
            }
            // The handler is detached before the base clear, the reverse of the prepare order.
            base.ClearContainerForItemOverride(element, item);
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when an item's Remove button has been clicked.
        /// </summary>
        public event EventHandler<RemoveItemEventArgs> RemoveItem;

        /// <summary>
        /// Raised when the Remove button in a CollectionEditorItem has been clicked.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnRemoveItem(object sender, EventArgs e)
        {
            EventHandler<RemoveItemEventArgs> handler = RemoveItem;
            if (handler != null)
            {
                // The removed item is the container's DataContext, which the base preparation sets
                // to the item it shows.
                handler(this, new RemoveItemEventArgs { Item = (sender as CollectionEditorItem).DataContext });
            }
        }
        #endregion
    }
}
