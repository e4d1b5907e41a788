namespace NationalInstruments.Shell.Restricted
{
    using System.Windows;
    using System.Windows.Input;
    using NationalInstruments.Core;

    /// <summary>
    /// TextBox for the X3 shell.
    /// </summary>
    public class X3ThinTextBox : TextBoxValidationTooltip
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="X3ThinTextBox"/> class. 
        /// </summary>
        public X3ThinTextBox()
        {
            // The style key selects the X3 template instead of the base textbox templates.
            DefaultStyleKey = typeof(X3ThinTextBox);
        }

        /// <summary>
        /// Processes the <see cref="E:System.Windows.UIElement.KeyDown"/> event that occurs when a key is pressed while this control has focus.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // if we process the key press, don't send it to base.
            if (this.CanProcessKeyEvent(e))
            {
                // Keys for which CanProcessKeyEvent returns false skip the standard TextBox key
                // handling.
                base.OnKeyDown(e);
            }
        }
    }
}
