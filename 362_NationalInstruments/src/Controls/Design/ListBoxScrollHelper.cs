using System;
using NationalInstruments.Core;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Provides attached properties used to assist in auto scolling to selection in ListBox controls.
    /// </summary>
    public sealed class ListBoxScrollHelper : DependencyObject
    {
        /// <summary>
        /// Identifies the IsEnabled attached property.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached(
                "IsEnabled",
                typeof(bool),
                typeof(ListBoxScrollHelper),
                new PropertyMetadata(OnIsEnabledChanged));

        /// <summary>
        /// Returns the value of the IsEnabled attached property for the given element.
        /// </summary>
        /// <param name="element">The element to retrieve the value of the IsEnabled attached property from.</param>
        /// <returns>True if the IsEnabled properety is true, false otherwise.</returns>
        public static bool GetIsEnabled(UIElement element)
        {
            return (bool)element.GetValue(IsEnabledProperty);
        }

        /// <summary>
        /// Sets the value of the IsEnabled attached property for the specified element.
        /// </summary>
        /// <param name="element">The element on which to set the IsEnabled attached property.</param>
        /// <param name="value">The value of the IsEnabled attached property.</param>
        public static void SetIsEnabled(UIElement element, bool value)
        {
            element.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// Only the change to true is handled. Setting it back to false does not detach the
        /// handler, and setting true again adds another one.
        /// </summary>
        private static void OnIsEnabledChanged(DependencyObject sender, DependencyPropertyChangedEventArgs propertyArgs)
        {
            if (Equals(true, propertyArgs.NewValue))
            {
                var listBox = sender as ListBox;
                if (listBox != null)
                {
                    // The tuple caches the search result, including a null result, so the visual
                    // tree is searched only once per list box after it loads.
                    Tuple<ScrollViewer> wrappedScrollViewer = null;
                    listBox.SelectionChanged += (o, args) =>
                    {
                        //Scroll to the selection and to the far left
                        listBox.ScrollIntoView(listBox.SelectedItem);
                        // The template is not in the visual tree before load, so the search waits;
                        // otherwise a null result would be cached too early.
                        if (listBox.IsLoaded)
                        {
                            if (wrappedScrollViewer == null)
                            {
                                wrappedScrollViewer = Tuple.Create(VisualTreeWalker.FindVisualChildren<ScrollViewer>((PlatformVisual)listBox).FirstOrDefault());
                            }
                            if (wrappedScrollViewer.Item1 != null)
                            {
                                wrappedScrollViewer.Item1.ScrollToLeftEnd();
                            }
                        }
                    };
                }
            }
        }
    }
}
