using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents an abstract class used to create stack panels from an assortment of elements.
    /// </summary>
    public abstract class FixableStackPanel : Panel
    {
        /// <summary>
        /// Identifies the IsFixedWidth DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IsFixedWidthProperty =
             DependencyProperty.RegisterAttached(
                "IsFixedWidth",
                typeof(Boolean),
                typeof(FixableStackPanel),
                new PropertyMetadata(false));

        /// <summary>
        /// Identifies the IsFixedHeight DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IsFixedHeightProperty =
             DependencyProperty.RegisterAttached(
                "IsFixedHeight",
                typeof(Boolean),
                typeof(FixableStackPanel),
                new PropertyMetadata(false));

        /// <summary>
        /// The empty static constructor stays so that field initializers run in a defined
        /// type-initialization order, as the suppression describes.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static FixableStackPanel()
        {
        }

        /// <summary>
        /// Determines whether or not the child element will have a fixed width.
        /// </summary>
        /// <param name="element">The child element to check for the IsFixedWidth property.</param>
        /// <returns>Whether or not the child element has the IsFixedWidth property.</returns>
        public static bool GetIsFixedWidth(UIElement element)
        {
            // Each accessor rejects a null element before touching the attached property; GetValue
            // or SetValue on null would otherwise fail with a less specific error.
            element.GuardParam("element").NotNull();

            // Unset elements read as false, the registered default, so children are not fixed in
            // either direction unless marked.
            return (bool)element.GetValue(IsFixedWidthProperty);
        }

        /// <summary>
        /// Sets whether or not the FixableStackPanel should have a fixed width for the child element.
        /// </summary>
        /// <param name="element">The child element to check for the IsFixedWidth property.</param>
        /// <param name="value">Whether or not to set the IsFixedWidth property for the element.</param>
        public static void SetIsFixedWidth(UIElement element, bool value)
        {
            element.GuardParam("element").NotNull();

            // This only stores the flag; derived panels such as HorizontalFixableStackPanel read
            // it while measuring and arranging.
            element.SetValue(IsFixedWidthProperty, value);
        }

        /// <summary>
        /// Determines whether or not the child element will have a fixed height.
        /// </summary>
        /// <param name="element">The child element to check for the IsFixedHeight property.</param>
        /// <returns>Whether or not the child element has the IsFixedHeight property.</returns>
        public static bool GetIsFixedHeight(UIElement element)
        {
            element.GuardParam("element").NotNull();

            // Reads false unless set; HorizontalFixableStackPanel uses this to decide which
            // children fix the row height.
            return (bool)element.GetValue(IsFixedHeightProperty);
        }

        /// <summary>
        /// Sets whether or not the FixableStackPanel should have a fixed height for the child element.
        /// </summary>
        /// <param name="element">The child element to check for the IsFixedHeight property.</param>
        /// <param name="value">Whether or not to set the IsFixedHeight property for the element.</param>
        public static void SetIsFixedHeight(UIElement element, bool value)
        {
            element.GuardParam("element").NotNull();

            // Setting this flag does not invalidate layout by itself, because the metadata has no
            // change callback.
            element.SetValue(IsFixedHeightProperty, value);
        }

    }
}
