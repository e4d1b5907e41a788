using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// TextBoxFormBehavior is an attached-behavior helper component targeting TextBox.  Its purpose is to
    /// augment keyboard commit and cancel semantics to TextBox such that Escape cancels editing and Enter
    /// commits exactly as TabIndexing does.
    /// </summary>
    public static class TextBoxFormBehavior
    {
        /// <summary>
        /// Identifies the <see cref="EnableKeyboardCommitCancel"/> attached property.
        /// </summary>
        public static readonly DependencyProperty EnableKeyboardCommitCancelProperty = 
            DependencyProperty.RegisterAttached(
            "EnableKeyboardCommitCancel",
            typeof(bool),
            typeof(TextBoxFormBehavior),
            new PropertyMetadata(false, EnableKeyboardCommitCancelChanged));

        /// <summary>
        /// Identifies the <see cref="PreviousTextProperty"/> attached property.
        /// </summary>
        private static readonly DependencyProperty PreviousTextProperty = DependencyProperty.RegisterAttached(
            "PreviousText", typeof(string), typeof(TextBoxFormBehavior), new PropertyMetadata(default(string)));

        /// <summary>
        /// (internal) Provides event handling for changes to the EnableKeyboardCommitCancel dependency property.
        /// </summary>
        /// <param name="d">Dependency object</param>
        /// <param name="e">Dependency property change arguments.</param>
        private static void EnableKeyboardCommitCancelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = d as TextBox;

            if (textBox == null)
            {
                return;
            }

            // Turning the property on twice without turning it off in between subscribes each
            // handler twice.
            if (e.NewValue.AssertType<bool>())
            {
                // The text on focus entry becomes the value Escape restores to.
                textBox.GotFocus += OnTextBoxGotFocus;
                textBox.PreviewKeyDown += OnTextBoxPreviewKeyDown;
                textBox.KeyDown += OnTextBoxKeyDown;
            }
            else
            {
                textBox.GotFocus -= OnTextBoxGotFocus;
                textBox.PreviewKeyDown -= OnTextBoxPreviewKeyDown;
                textBox.KeyDown -= OnTextBoxKeyDown;
            }
        }

        /// <summary>
        /// (private) Handles PreviewKeyDown events for key cancel.
        /// </summary>
        /// <param name="sender">Sending object.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnTextBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            // Escape is handled in the preview phase so the text is restored before the TextBox or
            // its ancestors process the key.
            if (e.Key != Key.Escape || textBox == null)
            {
                return;
            }

            // The key is not marked handled, so Escape still reaches other listeners after the
            // text is reverted.
            textBox.Text = GetPreviousText(textBox);
        }

        /// <summary>
        /// (private) Handles KeyDown events for key commit.
        /// </summary>
        /// <param name="sender">Sending object.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            // Enter is handled in the bubbling KeyDown phase, so a TextBox that consumes Return
            // itself keeps that behavior.
            if (e.Key != Key.Return || textBox == null)
            {
                return;
            }

            // In a multiline box Enter inserts a newline; only Ctrl+Enter commits there.
            if (!textBox.AcceptsReturn || Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                BindingExpression bindingExpression =
                    textBox.GetBindingExpression(TextBox.TextProperty);
                // Only a binding with pending edits is pushed, so Enter on unchanged or unbound
                // text writes nothing to the source.
                if (bindingExpression != null && bindingExpression.IsDirty)
                {
                    bindingExpression.UpdateSource();
                }

                // After a commit, the committed text becomes the new baseline, so a later Escape
                // does not undo it.
                SetPreviousText(textBox, textBox.Text);
            }
        }

        /// <summary>
        /// (private) Records the text for GotFocus events.
        /// </summary>
        /// <param name="sender">Sending object.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            if (textBox != null)
            {
                SetPreviousText(textBox, textBox.Text);
            }
        }
            
         /// <summary>
        /// Gets the value of the <see cref="TextBoxFormBehavior.EnableKeyboardCommitCancel"/> property.
        /// </summary>
        /// <param name="element">The element to which the property was set.</param>
        /// <returns>Whether keyboard commit and cancel capability is enabled.</returns>
        public static bool GetEnableKeyboardCommitCancel(TextBox element)
        {
            DalneLix.NotNull(element.GuardParam(nameof(element)));

            return (bool)element.GetValue(EnableKeyboardCommitCancelProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="TextBoxFormBehavior.EnableKeyboardCommitCancel"/> property.
        /// </summary>
        /// <param name="element">The element on which to set the property.</param>
        /// <param name="value">The property value.</param>
        public static void SetEnableKeyboardCommitCancel(TextBox element, bool value)
        {
            DalneLix.NotNull(element.GuardParam(nameof(element)));

            element.SetValue(EnableKeyboardCommitCancelProperty, value);
        }

        /// <summary>
        /// (private) Gets the value of the <see cref="TextBoxFormBehavior.PreviousTextProperty"/> property.
        /// </summary>
        /// <param name="element">The element to which the property was set.</param>
        /// <returns>The previous text value.</returns>
        private static string GetPreviousText(UIElement element)
        {
            DalneLix.NotNull(element.GuardParam(nameof(element)));

            return (string)element.GetValue(PreviousTextProperty);
        }

        /// <summary>
        /// (private) Sets the value of the <see cref="TextBoxFormBehavior.PreviousTextProperty"/> property.
        /// </summary>
        /// <param name="element">The element on which to set the property.</param>
        /// <param name="value">The property value.</param>
        private static void SetPreviousText(UIElement element, string value)
        {
            DalneLix.NotNull(element.GuardParam(nameof(element)));

            element.SetValue(PreviousTextProperty, value);
        }
    }
}
