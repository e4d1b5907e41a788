using System.Windows;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// A class that can be used to override the normal <see cref="DataTemplate" />
    /// resolution used for a control such as the <see cref="CategoryContainer" /> and <see cref="CustomCategoryEditorLayout" />.
    /// </summary>
    public abstract class DataTemplateSelector
    {
        /// <summary>
        /// When overridden in a derived class returns a <see cref="DataTemplate"/> based on custom logic.
        /// </summary>
        /// 
        /// <param name="item"> 
        /// Bound data object
        /// </param>
        /// <param name="container"> 
        /// The data-bound object.
        /// </param>
        /// 
        /// <returns> 
        /// Returns a <see cref="DataTemplate"/> or null. The default value is null.
        /// </returns>
        /// 
        /// <ExternalLink> 
        /// <LinkText>Click here to learn more</LinkText> 
        /// <LinkUri>http://msdn.microsoft.com/library/system.windows.controls.datatemplateselector.aspx</LinkUri> 
        /// </ExternalLink>
        public abstract DataTemplate SelectTemplate(object item, DependencyObject container);
    }
}
