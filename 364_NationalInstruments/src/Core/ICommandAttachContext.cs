namespace NationalInstruments.Core
{
    /// <summary>
    /// What a visual factory is told when it attaches a command to a visual.
    /// </summary>
    public interface ICommandAttachContext : ICommandVisualFactoryContext
    {
        /// <summary>
        /// Gets the margin the attached visuals take in this context (the C library parameter editor's control sets its own from it).
        /// </summary>
        System.Windows.Thickness Margin { get; }
    }
}
