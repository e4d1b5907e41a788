namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The unsigned 16-bit integer numeric text box of the shell's dialogs.
    /// </summary>
    public class DialogNumericTextBoxUInt16 : NumericTextBoxUInt16
    {
    }
}
