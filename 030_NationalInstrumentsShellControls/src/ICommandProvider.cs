using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Provides a ribbon command.
    /// </summary>
    public interface ICommandProvider
    {
        /// <summary>
        /// Gets the ribbon command.
        /// </summary>
        RibbonCommand Command { get; }
    }
}
