namespace NationalInstruments.Core
{
    /// <summary>
    /// Lays out the visuals of a group of commands; it is a visual factory too (a group's default factory may be one).
    /// </summary>
    public interface ICommandVisualLayoutFactory : ICommandVisualFactory
    {
    }
}
