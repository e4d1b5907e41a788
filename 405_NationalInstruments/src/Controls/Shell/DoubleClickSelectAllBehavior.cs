using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Controls.Shell
{
    // Written new (declared in no part; 309's numeric literal sets it on its text box): a text box whose double click
    // selects all its text rather than the word under the pointer.

    /// <summary>The double-click-selects-all behavior of a text box.</summary>
    public static class DoubleClickSelectAllBehavior
    {
        /// <summary>Whether a double click in the text box selects all its text.</summary>
        public static readonly DependencyProperty DoubleClickSelectAllProperty = DependencyProperty.RegisterAttached(
            "DoubleClickSelectAll", typeof(bool), typeof(DoubleClickSelectAllBehavior), new PropertyMetadata(false, OnDoubleClickSelectAllChanged));

        /// <summary>Sets whether a double click in the text box selects all its text.</summary>
        /// <param name="textBox">The text box.</param>
        /// <param name="value">True to select all on a double click.</param>
        public static void SetDoubleClickSelectAll(TextBox textBox, bool value)
        {
            textBox.SetValue(DoubleClickSelectAllProperty, value);
        }

        /// <summary>Gets whether a double click in the text box selects all its text.</summary>
        /// <param name="textBox">The text box.</param>
        /// <returns>True when a double click selects all.</returns>
        public static bool GetDoubleClickSelectAll(TextBox textBox)
        {
            return (bool)textBox.GetValue(DoubleClickSelectAllProperty);
        }

        private static void OnDoubleClickSelectAllChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = d as TextBox;
            if (textBox == null)
            {
                return;
            }
            textBox.MouseDoubleClick -= OnMouseDoubleClick;
            if ((bool)e.NewValue)
            {
                textBox.MouseDoubleClick += OnMouseDoubleClick;
            }
        }

        private static void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ((TextBox)sender).SelectAll();
            e.Handled = true;
        }
    }
}
