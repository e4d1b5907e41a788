using System.ComponentModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Provides implementation of IModelObserver with no implementation for any of the IModelObserver methods.
    /// </summary>
    public abstract class ConfigurationPaneEditorDataModel : INotifyPropertyChanged, IModelObserver
    {
        /// <summary>
        /// Called when a property of a model was set by the user or programmatically.
        /// </summary>
        /// <param name="modelElement">The source model object that is the owner of the changed property.</param>
        /// <param name="propertyName">Name of the property that has changed.</param>
        /// <param name="transactionItem">Transaction item in which the change occurred.</param>
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Called when a component has been added to a composite model element.
        /// </summary>
        /// <param name="owner">Composite model.</param>
        /// <param name="newComponent">Added component.</param>
        /// <param name="insertedAtIndex">Index where the component was inserted. -1 if index is unknown.</param>
        /// <param name="transactionItem">Transaction item in which the change occurred.</param>
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Called when a component has been removed from a composite model element.
        /// </summary>
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Called when the model is detached from the EditControl
        /// </summary>
        /// <param name="modelElement">The root model which is detached</param>
        /// <returns>True to indicate its ok to unregister; Else false</returns>
        public virtual bool ModelDetached(NationalInstruments.SourceModel.Element modelElement)
        {
            // Returning true by default always allows this observer to be unregistered.
            return true;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="e">Contains information about the property that changed.</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // A null argument is rejected before any subscriber runs.
            Verifier.VerifyArgumentIsNotNull(e, "e");
            // The null-conditional call makes raising the event safe when no one has subscribed.
            PropertyChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventArgs args = new PropertyChangedEventArgs(propertyName);
            OnPropertyChanged(args);
        }
    }
}
