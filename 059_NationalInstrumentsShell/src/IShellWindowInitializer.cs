using System.Windows;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Allows application developers to implement their ShellWindow.
    /// </summary>
    public interface IShellWindowInitializer
    {
        /// <summary>
        /// Initializes the shell window.
        /// </summary>
        /// <param name="shellWindow">The shell window.</param>
        void InitializeShellWindow(FrameworkElement shellWindow);
    }
}
