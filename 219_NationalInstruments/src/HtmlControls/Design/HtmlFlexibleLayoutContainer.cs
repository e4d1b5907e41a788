using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Represents a flexible layout container.
    /// </summary>
    [ContentProperty("Children")]
    public class HtmlFlexibleLayoutContainer : Control
    {
        public HtmlFlexibleLayoutContainer()
        {
            // Makes the theme style keyed on this type supply the template.
            DefaultStyleKey = typeof(HtmlFlexibleLayoutContainer);
            // Each instance gets its own collection here, because the read-only property defaults
            // to null. The private setter means XAML fills this collection through the content
            // property rather than replacing it.
            Children = new ObservableCollection<UIElement>();
        }

        /// <summary>
        /// Gets the collection of children VirtualHtmlControls and VirtualHtmlControlContainers.
        /// This is the content property and can only be set once inside the object tag.
        /// </summary>
        public ObservableCollection<UIElement> Children
        {
            get { return (ObservableCollection<UIElement>)GetValue(ChildrenProperty); }
            private set { SetValue(ChildrenPropertyKey, value); }
        }

        #region Fields

        /// <summary>
        /// Children Property key for use when changing the value of the dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey ChildrenPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "Children",
                typeof(ObservableCollection<UIElement>),
                typeof(HtmlFlexibleLayoutContainer),
                new PropertyMetadata(null));

        public static readonly DependencyProperty ChildrenProperty = ChildrenPropertyKey.DependencyProperty;
        #endregion

    }
}
