namespace NationalInstruments.Shell
{
    // Written new (the older source model's copy, 094's NationalInstruments.SourceModel.Shell.IUserInterface, can't be
    // referenced here): the contract the application's window exports (206's composition cache names it). 362's image
    // commands ask whether it is exported before they show a message box.

    /// <summary>
    /// The application's user interface, exported when the program runs with a window.
    /// </summary>
    public interface IUserInterface
    {
    }
}
