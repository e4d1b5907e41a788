namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The 32-bit integer numeric text box of the shell's dialogs.
    /// </summary>
    public class DialogNumericTextBoxInt32 : NumericTextBoxInt32
    {
    }
}
