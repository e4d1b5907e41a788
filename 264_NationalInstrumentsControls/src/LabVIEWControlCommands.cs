using System.Windows.Input;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Contains the commands used by the path control.
    /// </summary>
    public static class LabVIEWControlCommands
    {
        /// <summary>
        /// Browse command used in the path control application bar.
        /// </summary>
        public static readonly RoutedCommand BrowseCommand = new RoutedCommand("Browse", typeof(LabVIEWControlCommands));

        /// <summary>
        /// Clears the path value to not-a-path and makes the selected item empty.
        /// </summary>
        public static readonly RoutedCommand SetToNotAPathCommand = new RoutedCommand("SetToNotAPath", typeof(LabVIEWControlCommands));

        /// <summary>
        /// Sets the the selected item to the current path text.
        /// </summary>
        public static readonly RoutedCommand SetToAValidPathCommand = new RoutedCommand("SetToAValidPath", typeof(LabVIEWControlCommands));
    }
}
