using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.SourceModel.Designer
{
    public class ComboBoxWithBindingBugWorkaround : ComboBox
    {
        private bool _resettingSelectedValueBindingExpression = false;

        /// <summary>
        /// Handles changes in the <see cref="ComboBox.Items"/> collection.
        /// </summary>
        /// <param name="e">The event data.</param>
        /// <remarks>
        ///   If there is a binding of the <see cref="Selector.SelectedValue"/> property
        ///   this method relies on it being two-way.
        /// </remarks>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {

            // The expression is captured before clearing so its ParentBinding can be reapplied
            // once the items have changed.
            BindingExpression selectedValueBindingExpression = GetBindingExpression(ComboBox.SelectedValueProperty);

            // Not ideal, but prevents SelectedItem or SelectedIndex from conflicting.
            if (selectedValueBindingExpression != null)
            {
                // Removing the SelectedValue binding during the item change stops the base update
                // of SelectedItem or SelectedIndex from writing through it; the two-way binding
                // restores the source value afterwards.
                ClearValue(SelectedValueProperty);
            }

            base.OnItemsChanged(e);
            if (selectedValueBindingExpression != null)
            {
                // Guards against re-entry: if SetBinding triggers another item change, that nested
                // call does not rebind again.
                if (_resettingSelectedValueBindingExpression)
                {
                    return;
                }
                _resettingSelectedValueBindingExpression = true;
                SetBinding(ComboBox.SelectedValueProperty, selectedValueBindingExpression.ParentBinding);
                _resettingSelectedValueBindingExpression = false;
            }
        }

    }
}
