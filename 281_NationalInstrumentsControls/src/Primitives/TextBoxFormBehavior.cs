using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Handles the common cases for <see cref="TextBox"/>s in a form.
    /// </summary>
    /// <example>
    /// In XAML there are two cases:
    /// <code>
    /// &lt;!-- For "stock" TextBoxes just drop it in -->
    /// &lt;TextBox local:TextBoxFormBehavior.EnableKeyboardCommitCancel="True"/>
    /// 
    /// &lt;!-- For TextBoxes with templates, place it on the root of the control template -->
    /// &lt;ControlTemplate TargetType="{x:Type TextBox}">
    ///   &lt;Border local:TextBoxFormBehavior.EnableKeyboardCommitCancel="True" ... />
    /// &lt;/ControlTemplate>
    /// </code>
    /// </example>
    public static class TextBoxFormBehavior
    {
        /// <summary>
        /// Whether to enable the <see cref="TextBox"/> keyboard commit/cancel
        /// behavior. To use this attached property either attach it directly to
        /// the <see cref="TextBox"/>, or if the <see cref="TextBox"/> has a
        /// <see cref="ControlTemplate"/>, set it on the root item of the
        /// <see cref="ControlTemplate"/>.
        /// </summary>
        public static readonly DependencyProperty EnableKeyboardCommitCancelProperty =
            DependencyProperty.RegisterAttached("EnableKeyboardCommitCancel",
                                                typeof(Boolean),
                                                typeof(TextBoxFormBehavior),
                                                new PropertyMetadata(false, EnableKeyboardCommitCancelChanged));

        /// <summary>
        /// Text saved on focus or after Enter; Escape restores it.
        /// </summary>
        private static readonly DependencyProperty PreviousTextProperty =
            DependencyProperty.RegisterAttached("PreviousText",
                                                typeof(String),
                                                typeof(TextBoxFormBehavior));

        private static void EnableKeyboardCommitCancelChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // Set on a TextBox or on the root of a TextBox template; elsewhere the property does nothing.
            var element = d as TextBox ?? (d is FrameworkElement ? ((FrameworkElement)d).TemplatedParent as TextBox : null);
            if (element == null)
            {
                return;
            }
            bool enable = e.NewValue.AssertType<bool>();
            if (enable)
            {
                element.GotFocus += OnTextBoxGotFocus;
                element.KeyDown += OnTextBoxKeyDown;
            }
            else
            {
                element.GotFocus -= OnTextBoxGotFocus;
                element.KeyDown -= OnTextBoxKeyDown;
            }
        }

        private static void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            var element = sender as TextBox;
            if (element == null)
            {
                return;
            }
            switch (e.Key)
            {
                case Key.Return:
                    // In a multi-line box Enter inserts a newline, so only Ctrl+Enter commits; a
                    // single-line box commits on plain Enter.
                    if (!element.AcceptsReturn || Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
                    {
                        var binding = element.GetBindingExpression(TextBox.TextProperty);
                        // Skips pushing when the text has not been edited since the last transfer,
                        // or when Text is not bound.
                        if (binding != null && binding.IsDirty)
                        {
                            binding.UpdateSource();
                        }
                        // The committed text becomes what Escape returns to.
                        SetPreviousText(element, element.Text);
                    }
                    break;
                case Key.Escape:
                    // Puts back the text from focus or the last commit; the binding source is not
                    // touched.
                    element.Text = GetPreviousText(element);
                    break;
            }
        }

        private static void OnTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            var element = sender as TextBox;
            if( element != null )
            {
                // Records the text on entry so Escape can undo edits made during this focus.
                SetPreviousText(element, element.Text);
            }
        }

        /// <summary>
        /// Accesses the <see cref="EnableKeyboardCommitCancelProperty"/> dependency
        /// property from the <see cref="TextBox"/> type.
        /// </summary>
        /// <param name="element">The element to check the property of.</param>
        public static Boolean GetEnableKeyboardCommitCancel(TextBox element)
        {
            element.GuardParam("element").NotNull();
            return (Boolean) element.GetValue(EnableKeyboardCommitCancelProperty);
        }

        /// <summary>
        /// Accesses the <see cref="EnableKeyboardCommitCancelProperty"/> dependency
        /// property from the <see cref="TextBox"/> type.
        /// </summary>
        /// <param name="element">The element to check the property of.</param>
        /// <param name="value">What to set the property to.</param>
        public static void SetEnableKeyboardCommitCancel(TextBox element, Boolean value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(EnableKeyboardCommitCancelProperty, value);
        }

        private static String GetPreviousText(UIElement element)
        {
            element.GuardParam("element").NotNull();
            return (String) element.GetValue(PreviousTextProperty);
        }

        private static void SetPreviousText(UIElement element, String value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(PreviousTextProperty, value);
        }
    }
}
