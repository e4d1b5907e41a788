using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A set of behaviors on TextBox to enable functions WPF by default does not have.
    /// </summary>
    public static class NITextBoxBehaviors
    {
        /// <summary>
        /// The handler is added to, or removed from, the TextBox itself. Setting the value to true
        /// twice without a false in between adds it twice.
        /// </summary>
        private static void OnTextBoxTripleClickChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var target = d as TextBox;
            if (target != null)
            {
                if ((bool)e.NewValue)
                {
                    target.PreviewMouseDown += TextBoxPreviewMouseDown;
                }
                else
                {
                    target.PreviewMouseDown -= TextBoxPreviewMouseDown;
                }
            }
        }

        /// <summary>
        /// Helper for setting <see cref="TextBoxTripleClickProperty"/> on <paramref name="element"/>.
        /// </summary>
        /// <param name="element"><see cref="DependencyObject"/> to set <see cref="TextBoxTripleClickProperty"/> on.</param>
        /// <param name="value">Triple click property value.</param>
        public static void SetTextBoxTripleClick(UIElement element, bool value)
        {
            element.SetValue(TextBoxTripleClickProperty, value);
        }

        /// <summary>
        /// Helper for getting <see cref="TextBoxTripleClickProperty"/> on <paramref name="element"/>.
        /// </summary>
        /// <param name="element"><see cref="DependencyObject"/> to get <see cref="TextBoxTripleClickProperty"/> from.</param>
        /// <returns>Triple click property</returns>
        public static bool GetTextBoxTripleClick(UIElement element)
        {
            return (bool)element.GetValue(TextBoxTripleClickProperty);
        }

        /// <summary>
        /// Select all on triple click.
        /// </summary>
        /// <param name="sender">The TextBox sender.</param>
        /// <param name="e">The event args.</param>
        /// <remarks>Works for SingleLine only. If MultiLine, the values in between the first triple click and second triple click also get highlighted.</remarks>
        private static void TextBoxPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only clicks whose direct visual parent is the ScrollContentPresenter count, meaning
            // clicks on the text area rather than on template chrome such as a scroll bar.
            if (e.OriginalSource is Visual originalSource)
            {
                var parent = VisualTreeWalker.GetParent(originalSource);
                if (parent.AsPlatformSpecificView is ScrollContentPresenter)
                {
                    // When the third click is handled, the TextBox's own triple-click handling is
                    // suppressed and the whole text is selected instead.
                    if (e.ClickCount == 3)
                    {
                        var textBox = (TextBox)sender;
                        textBox.SelectAll();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Identifies the TextBoxTripleClick attached dependency property.
        /// </summary>
        public static readonly DependencyProperty TextBoxTripleClickProperty =
            DependencyProperty.RegisterAttached("TextBoxTripleClick", typeof(bool), typeof(NITextBoxBehaviors), new UIPropertyMetadata(false, OnTextBoxTripleClickChanged));
    }
}
