namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    /// <summary>
    /// Represents a method that determines whether a command can execute.
    /// </summary>
    /// <param name="parameter">The command parameter.</param>
    /// <returns>True if the command can execute; otherwise false.</returns>
    public delegate bool CanExecuteProc(object parameter);
}
