namespace NationalInstruments.Config.Controls
{
    /// <summary>
    /// Displays a separator within a <see cref="PropertyStack"/>.
    /// </summary>
    public class SeparatorPropertyRow : PropertyRow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparatorPropertyRow" /> control.
        /// </summary>
        public SeparatorPropertyRow()
        {
            // Replaces the base key so the separator gets its own default template, while keeping
            // all row behavior.
            DefaultStyleKey = typeof(SeparatorPropertyRow);
        }
    }
}
