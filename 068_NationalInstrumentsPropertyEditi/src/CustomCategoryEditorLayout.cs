/*
 * Turns each CategoryEditor item into a ContentPresenter that shows the Category of the nearest
 * CategoryContainer ancestor, using the editor's own template. Any other item gets only the
 * default container setup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Lays out category editors
    /// </summary>
    public class CustomCategoryEditorLayout : ItemsControl
    {
        /// <summary>
        /// Prepares the container for the children
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="item">The item.</param>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            ContentPresenter presenter = element as ContentPresenter;
            CategoryEditor editor = item as CategoryEditor;
            if (presenter != null && editor != null)
            {
                Binding categoryBinding = new Binding("Category");
                // The binding source is the ancestor CategoryContainer, not the item, so the
                // CategoryEditor only supplies the template.
                categoryBinding.Source = VisualTreeWalker.FindAncestorOfType<CategoryContainer>(this);
                
                // Both DataContext and Content take the Category, so the editor template binds
                // against the category rather than the editor object.
                presenter.SetBinding(FrameworkElement.DataContextProperty, categoryBinding);
                presenter.SetBinding(ContentPresenter.ContentProperty, categoryBinding);

                presenter.ContentTemplate = editor.EditorTemplate;
            }
        }
    }
}
