/*
 * An attached behavior that gives a TextBox form-style Enter and Escape keys. Focus stores the
 * current text. Enter in a single-line box pushes Text to its binding source and stores it, and
 * Escape puts the stored text back.
 */
using System.Windows.Interactivity;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
namespace NationalInstruments.ShellControls
{
    public class TextBoxFormBehavior : Behavior<TextBox>
    {
        private string _oldText;

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.GotFocus += new RoutedEventHandler(OnAssociatedObjectGotFocus);
            AssociatedObject.KeyDown += new KeyEventHandler(OnAssociatedObjectKeyDown);
        }

        void OnAssociatedObjectKeyDown(object sender, KeyEventArgs e)
        {
            // Multi-line boxes (AcceptsReturn) keep Enter for new lines; the stored text moves
            // only when a Text binding exists.
            if (e.Key == Key.Enter && !AssociatedObject.AcceptsReturn)
            {
                var bindingExpression = AssociatedObject.GetBindingExpression(TextBox.TextProperty);
                if (bindingExpression != null)
                {
                    _oldText = AssociatedObject.Text;
                    bindingExpression.UpdateSource();
                }
            }
            else if (e.Key == Key.Escape)
            {
                AssociatedObject.Text = _oldText;
            }
        }

        void OnAssociatedObjectGotFocus(object sender, RoutedEventArgs e)
        {
            _oldText = AssociatedObject.Text;
        }
    }
}
