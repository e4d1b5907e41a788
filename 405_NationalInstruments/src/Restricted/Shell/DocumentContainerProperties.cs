using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls.Dock;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Shell
{
    /// <summary>
    /// Attached properties used to offset the document tabs of a document container.
    /// </summary>
    public static class DocumentContainerProperties
    {
        /// <summary>
        /// The offset applied to the document tabs.
        /// </summary>
        public static readonly DependencyProperty TabsOffsetProperty = DependencyProperty.RegisterAttached(
            "TabsOffset",
            typeof(Thickness),
            typeof(DocumentContainerProperties),
            new PropertyMetadata(new Thickness(0)));

        /// <summary>
        /// When set on an element, binds the tabs offset of the enclosing document container to the element's width.
        /// </summary>
        public static readonly DependencyProperty RegisterTabsOffsetProperty = DependencyProperty.RegisterAttached(
            "RegisterTabsOffset",
            typeof(bool),
            typeof(DocumentContainerProperties),
            new PropertyMetadata(false, OnRegisterTabsOffset));

        /// <summary>
        /// Sets the tabs offset.
        /// </summary>
        public static void SetTabsOffset(UIElement element, Thickness value)
        {
            element.SetValue(TabsOffsetProperty, value);
        }

        /// <summary>
        /// Gets the tabs offset.
        /// </summary>
        public static Thickness GetTabsOffset(UIElement element)
        {
            return (Thickness)element.GetValue(TabsOffsetProperty);
        }

        /// <summary>
        /// Sets whether the element registers the tabs offset.
        /// </summary>
        public static void SetRegisterTabsOffset(UIElement element, bool value)
        {
            element.SetValue(RegisterTabsOffsetProperty, value);
        }

        /// <summary>
        /// Gets whether the element registers the tabs offset.
        /// </summary>
        public static bool GetRegisterTabsOffset(UIElement element)
        {
            return (bool)element.GetValue(RegisterTabsOffsetProperty);
        }

        private static void OnRegisterTabsOffset(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = (FrameworkElement)d;
            // Removing before adding keeps exactly one handler however often the property changes.
            // The handler is attached for false values too.
            element.Loaded -= OnDocumentContainerLoaded;
            element.Loaded += OnDocumentContainerLoaded;
        }

        private static void OnDocumentContainerLoaded(object sender, RoutedEventArgs e)
        {
            var element = (FrameworkElement)sender;
            // The element must sit inside a DocumentContainer; the binding is placed on that
            // ancestor, so the tabs follow the element's width.
            var documentContainer = VisualTreeWalker.FindAncestorOfType<DocumentContainer>(element);
            var binding = new Binding("ActualWidth")
            {
                Source = element,
                Converter = new WidthToDocumentTabsOffsetConverter()
            };
            // Each Loaded replaces the previous binding with a fresh one instead of stacking
            // bindings.
            BindingOperations.SetBinding(documentContainer, TabsOffsetProperty, binding);
        }

        private sealed class WidthToDocumentTabsOffsetConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (value is double width)
                {
                    // The left offset is one less than the width, so the tabs overlap the element
                    // by one pixel, presumably sharing a border; a width of 120 gives a left
                    // offset of 119.
                    return new Thickness(width - 1, 0, 0, 0);
                }
                // A non-double value leaves the offset at its default of zero instead of applying
                // a wrong thickness.
                return DependencyProperty.UnsetValue;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The binding is one-way; the offset is never written back to the width.
                throw new NotSupportedException();
            }
        }
    }
}
