namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    /// <summary>
    /// Represents a method that executes a command.
    /// </summary>
    /// <param name="parameter">The command parameter.</param>
    public delegate void ExecuteProc(object parameter);
}
