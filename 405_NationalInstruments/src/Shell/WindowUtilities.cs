using System.Linq;
using System.Windows;
using System.Windows.Interop;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Helpers for application windows.
    /// </summary>
    public static class WindowUtilities
    {
        /// <summary>
        /// Brings the window hosting the given element to the foreground.
        /// </summary>
        /// <param name="element">The element whose window is brought forward.</param>
        /// <returns>True if a window was found; false otherwise.</returns>
        public static bool BringWindowToForeground(UIElement element)
        {
            // An element not yet shown has no presentation source, so nothing is brought forward.
            var source = PresentationSource.FromVisual(element) as HwndSource;
            if (source == null)
            {
                return false;
            }
            NativeWindowMethods.SetForegroundWindow(source.Handle);
            return true;
        }

        /// <summary>
        /// Brings the first window of the given type with the given title to the foreground.
        /// </summary>
        /// <typeparam name="T">The type of the window.</typeparam>
        /// <param name="title">The title of the window.</param>
        /// <returns>True if a window was found; false otherwise.</returns>
        public static bool BringWindowToForeground<T>(string title) where T : Window
        {
            // Compares titles exactly and ordinally; among duplicate titles the first open window
            // wins.
            var window = Application.Current.Windows.OfType<T>().FirstOrDefault(w => w.Title == title);
            if (window == null)
            {
                return false;
            }
            // Returns true once the window is found, whether or not the system let it take the
            // foreground.
            NativeWindowMethods.SetForegroundWindow(new WindowInteropHelper(window).Handle);
            return true;
        }
    }
}
