namespace NationalInstruments.Core
{
    /// <summary>
    /// Creates the visual that presents a command, and attaches the command to it.
    /// </summary>
    public interface ICommandVisualFactory
    {
    }
}
