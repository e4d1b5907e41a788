namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// The button that is pressed by the user in the three button dialog.
    /// </summary>
    public enum ThreeButtonDialogOutput
    {
        /// <summary>The default button in the three button dialog.</summary>
        LeftButton,
        /// <summary>The help button in the three button dialog.</summary>
        CenterButton,
        /// <summary>The cancel button in the three button dialog.</summary>
        RightButton,
        /// <summary>The window is closed instead of pressing the buttons.</summary>
        WindowClose
    }
}
