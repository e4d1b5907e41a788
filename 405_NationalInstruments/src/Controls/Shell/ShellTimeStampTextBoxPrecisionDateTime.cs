namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The time stamp text box of the shell's panes, for precision date-times.
    /// </summary>
    public class ShellTimeStampTextBoxPrecisionDateTime : TimeStampTextBoxPrecisionDateTime
    {
    }
}
