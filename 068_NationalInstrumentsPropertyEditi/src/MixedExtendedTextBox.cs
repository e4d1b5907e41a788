using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Controls;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Extended textbox that defaults to saving changes when the 'Enter' key is pressed.
    /// </summary>
    /// <see cref="NationalInstruments.Controls.ExtendedTextBox"/>
    public class MixedExtendedTextBox : ExtendedTextBox
    {
        bool _hasFocus;
        string _oldText;

        /// <summary> 
        /// Identifies the <see cref="IsMixed"/> dependency property. 
        /// </summary> 
        public static readonly DependencyProperty IsMixedProperty = DependencyProperty.Register("IsMixed",
            typeof(bool),
            typeof(MixedExtendedTextBox),
            new PropertyMetadata(false,
                (sender, e) =>
                {
                    // Passing true refreshes the visual state at once, so the watermark follows
                    // IsMixed changes immediately.
                    MixedExtendedTextBox textBox = sender as MixedExtendedTextBox;
                    if (textBox != null)
                        textBox.ChangeVisualState(true);
                }));

        /// <summary> 
        /// Gets or sets whether the property editor data is mixed in it's current
        /// context.
        /// </summary>
        public bool IsMixed
        {
            get { return (bool)GetValue(IsMixedProperty); }
            set { SetValue(IsMixedProperty, value); }
        }

        ///<summary>Controls which watermark to show</summary>
        protected override bool WatermarkVisible
        {
            // The watermark shows only while mixed and unfocused, so focusing the box hides the
            // placeholder before the user types.
            get { return !_hasFocus && IsMixed; }
        }

        ///<summary>Raised when the TextBox receives focus and stores the original string</summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            // Captured on focus so that Escape can restore the text as it was when editing began.
            _oldText = Text;
            _hasFocus = true;
            base.OnGotFocus(e);
        }

        ///<summary>Raised when the TextBox loses focus and hides the watermark</summary>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            _hasFocus = false;
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Called before the KeyDown event occurs.
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Enter pushes the text to the binding source and makes it the new Escape point.
            // Without a Text binding, Enter does nothing. Escape restores the text from focus time
            // or from the last Enter.
            base.OnKeyDown(e);

            if (e.Key == Key.Enter)
            {
                BindingExpression be = GetBindingExpression(TextProperty);
                if (be != null)
                {
                    _oldText = Text;
                    be.UpdateSource();
                }
            }
            else if (e.Key == Key.Escape)
            {
                Text = _oldText;
            }
        }
    }
}
