namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Determines what happens to the IsChecked State when the button is clicked.
    /// </summary>
    public enum ItemClickCheckBehavior
    {
        /// <summary>
        /// Do not change the IsChecked state
        /// </summary>
        Manual,

        /// <summary>
        /// Toggle the button's IsChecked state
        /// </summary>
        Toggle,

        /// <summary>
        /// Set the button IsChecked to true, even if it is already true
        /// </summary>
        OnOnly
    }
}
