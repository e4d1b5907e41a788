namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The time span text box of the shell's panes, for precision time spans.
    /// </summary>
    public class ShellTimeStampTextBoxPrecisionTimeSpan : NumericTextBoxPrecisionTimeSpan
    {
    }
}
