namespace NationalInstruments.Core
{
    /// <summary>
    /// Creates the visual that presents a command, and attaches the command to it.
    /// </summary>
    public interface ICommandVisualFactory
    {
        /// <summary>
        /// Creates a visual for a command.
        /// </summary>
        PlatformVisual Create(ICommandCreateContext context = null);

        /// <summary>
        /// Attaches a command to a visual that this factory created.
        /// </summary>
        void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context = null);

        /// <summary>
        /// Detaches the command from a visual that this factory created.
        /// </summary>
        void Detach(PlatformVisual visual);

        /// <summary>
        /// Gets whether a visual of the other factory may be reused by this one.
        /// </summary>
        bool CanReuse(ICommandVisualFactory other);

        /// <summary>
        /// Gets the command source within a visual that this factory created.
        /// </summary>
        ICommandSourceEx GetCommandSourceForVisual(PlatformVisual visual);
    }
}
