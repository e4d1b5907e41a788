namespace NationalInstruments.Core
{
    /// <summary>
    /// What a visual factory is told when it creates a command visual.
    /// </summary>
    public interface ICommandCreateContext
    {
    }
}
