using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// A class to hold commands that are pertinent to all the ribbons.
    /// </summary>
    public static class RibbonCommands
    {
        /// <summary>
        /// Command to maximize the window
        /// </summary>
        public static RoutedCommand MaximizeWindow
        {
            // Created on first access and cached, so every read returns the same instance and
            // handlers bound to it keep matching.
            get { return _maximizeWindowCommand ?? (_maximizeWindowCommand = new RoutedCommand(@"MaximizeWindow", typeof(RibbonCommands))); }
        }

        /// <summary>
        /// Command to minimize the window
        /// </summary>
        public static RoutedCommand MinimizeWindow
        {
            // Same lazy, cached creation as MaximizeWindow.
            get { return _minimizeWindowCommand ?? (_minimizeWindowCommand = new RoutedCommand(@"MinimizeWindow", typeof(RibbonCommands))); }
        }

        /// <summary>
        /// Command to restore the window
        /// </summary>
        public static RoutedCommand RestoreWindow
        {
            // Same lazy, cached creation as MaximizeWindow.
            get { return _restoreWindowCommand ?? (_restoreWindowCommand = new RoutedCommand(@"RestoreWindow", typeof(RibbonCommands))); }
        }

        /// <summary>
        /// Command to close the window
        /// </summary>
        public static RoutedCommand CloseWindow
        {
            // Same lazy, cached creation as MaximizeWindow.
            get { return _closeWindowCommand ?? (_closeWindowCommand = new RoutedCommand(@"CloseWindow", typeof(RibbonCommands))); }
        }

        /// <summary>
        /// Command to customize the quck access toolbar
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Toolbar", Justification = "TODO")]
        public static RoutedCommand CustomizeQuickAccessToolbar
        {
            // Same lazy, cached creation as MaximizeWindow.
            get { return _customizeQuickAccessToolbarCommand ?? (_customizeQuickAccessToolbarCommand = new RoutedCommand(@"CustomizeQuickAcessToolbar", typeof(RibbonCommands))); }
        }

        /// <summary>
        /// Command to maximize windows
        /// </summary>
        private static RoutedCommand _maximizeWindowCommand;
        /// <summary>
        /// Command to minimize windows
        /// </summary>
        private static RoutedCommand _minimizeWindowCommand;
        /// <summary>
        /// Command to restore windows
        /// </summary>
        private static RoutedCommand _restoreWindowCommand;
        /// <summary>
        /// Command to close windows
        /// </summary>
        private static RoutedCommand _closeWindowCommand;
        /// <summary>
        /// Command to show the customize quick access toolbar dialog or menu
        /// </summary>
        private static RoutedCommand _customizeQuickAccessToolbarCommand;
    }
}
