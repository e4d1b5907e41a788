namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The double numeric text box of the shell's dialogs.
    /// </summary>
    public class DialogNumericTextBoxDouble : NumericTextBoxDouble
    {
    }
}
