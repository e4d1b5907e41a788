namespace NationalInstruments.Core
{
    /// <summary>
    /// What a visual factory is told when it attaches a command to a visual.
    /// </summary>
    public interface ICommandAttachContext : ICommandVisualFactoryContext
    {
    }
}
