namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// An VIM-style boolean button. (No text to speak of, just an image).
    /// </summary>
    public class BooleanLiteralControl : NationalInstruments.Controls.BooleanButton
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanLiteralControl"/> class.
        /// </summary>
        public BooleanLiteralControl()
        {
            // Uses its own style key, so this is drawn as an image button, not a default
            // BooleanButton.
            DefaultStyleKey = typeof(BooleanLiteralControl);
            // Shows an arrow cursor rather than a text cursor over the literal.
            Cursor = System.Windows.Input.Cursors.Arrow;
        }
    }
}
