using NationalInstruments.Core;

namespace NationalInstruments.Shell.Launcher
{
    /// <summary>
    /// Defines the capability to create a view for the launcher.
    /// </summary>
    public interface ILauncherControlFactory
    {
        /// <summary>
        /// Creates a new instance of PlatformVisual that represents the launcher view.
        /// </summary>
        /// <returns>Instance of PlatformVisual representing the launcher view.</returns>
        PlatformVisual CreateLauncherControl();
    }
}
