namespace NationalInstruments.Core
{
    /// <summary>
    /// A window that tells whether it belongs to a running program rather than to the editor.
    /// </summary>
    public interface IRuntimeWindow
    {
        /// <summary>
        /// Gets whether the window is a runtime window.
        /// </summary>
        bool IsRuntimeWindow { get; }
    }
}
