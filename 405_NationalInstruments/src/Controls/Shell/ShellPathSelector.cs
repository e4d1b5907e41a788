namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The path selector of the shell's panes and dialogs.
    /// </summary>
    public class ShellPathSelector : PathSelector
    {
    }
}
