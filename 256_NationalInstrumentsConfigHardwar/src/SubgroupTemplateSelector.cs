using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Internal.Uixml.ObjectModel;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// Picks the array or non-array table template from SubgroupViewModel.IsArrayTable. Any other
    /// item type, a null item, or a container that is not a FrameworkElement throws instead of
    /// returning null.
    /// </summary>
    public class SubgroupTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the array table.
        /// </summary>
        /// <value>The array table.</value>
        public DataTemplate ArrayTable { get; set; }

        /// <summary>
        /// Gets or sets the non-array table.
        /// </summary>
        /// <value>The non-array table.</value>
        public DataTemplate NonArrayTable { get; set; }

        /// <summary>
        /// When overridden in a derived class, returns a <see cref="T:System.Windows.DataTemplate" /> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to select the template.</param>
        /// <param name="container">The data-bound object.</param>
        /// <returns>
        /// Returns a <see cref="T:System.Windows.DataTemplate" /> or null. The default value is null.
        /// </returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item raises ArgumentException, not ArgumentNullException, unlike the
            // container check below.
            if (item == null)
                throw new ArgumentException("item");

            var viewmodel = item as SubgroupViewModel;
            if (viewmodel == null)
                throw new ArgumentException("Unexpected item type. Expected SubgroupViewModel but found " + item.GetType());

            if (container == null)
                throw new ArgumentNullException("container");

            if (!(container is FrameworkElement))
                throw new ArgumentException("The container must be a FrameworkElement");

            // Either template property may be left unset, in which case null is returned and the
            // container falls back to its default presentation.
            if (viewmodel.IsArrayTable)
                return ArrayTable;
            else
                return NonArrayTable;
        }
    }
}
