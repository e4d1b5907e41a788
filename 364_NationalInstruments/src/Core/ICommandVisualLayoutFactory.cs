namespace NationalInstruments.Core
{
    /// <summary>
    /// Lays out the visuals of a group of commands.
    /// </summary>
    public interface ICommandVisualLayoutFactory
    {
    }
}
