using System.Windows;
using System.Windows.Controls;
using NationalInstruments.VI.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the correct dataTemplate based on whether it's being used for a SelectionBox or
    /// a DropDownItem.
    /// </summary>
    public class ActivePropertyComboBoxItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the selectionBoxItemTemplate, which is the item used in a 
        /// ComboBox.SelectionBox.
        /// </summary>
        public DataTemplate SelectionBoxItemTemplate { get; set; }

        /// <summary>
        /// This will be called to find the appropriate template when rendering SelectionBoxItem
        /// </summary>
        /// <param name="item">The <see cref="ActivePropertyViewModelBase"/> ViewModel for a mode</param>
        /// <param name="container">This templates' container. In this case, it will be a <see cref="ContentPresenter"/></param>
        /// <returns>SelectionBoxItemTemplate if container is part of an ActiveProperty ComboBox.SelectionBox, otherwise returns null</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Direct cast: this selector assumes it is only used with ContentPresenter containers
            // and throws otherwise.
            ContentPresenter presenter = (ContentPresenter)container;

            // The presenter of the SelectionBox'ed Item is templated by the ComboBox itself.
            if (presenter.TemplatedParent is ComboBox)
            {
                // This is the SelectionBoxItem, so the SelectionBoxItemTemplate
                // is appropriate
                return SelectionBoxItemTemplate;
            }

            // Returning null lets the drop-down items fall back to their default template lookup.
            return null;
        }
    }
}
