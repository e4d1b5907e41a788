namespace NationalInstruments.Controls
{
    /// <summary>
    /// The combo box's side of its runtime proxy (NationalInstruments.Controls.Runtime.ComboBoxSelectorProxy).
    /// </summary>
    public partial class ComboBoxSelector
    {
        /// <summary>
        /// Takes a value written to the combo box by the running program: through the proxy's Value it is the program's own
        /// change, through its ValueSignaling it is reported as though the user had chosen it.
        /// </summary>
        /// <param name="value">The new value.</param>
        /// <param name="programmatic">Whether the change is reported as <see cref="PropertyChangeSource.Programmatic"/>
        /// rather than <see cref="PropertyChangeSource.Interactive"/>.</param>
        public void ReceiveValue(object value, bool programmatic)
        {
            ChangeValue(value, programmatic ? PropertyChangeSource.Programmatic : PropertyChangeSource.Interactive);
        }
    }
}
