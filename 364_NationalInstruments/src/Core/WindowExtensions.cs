using System;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Helpers for WPF windows.
    /// </summary>
    public static class WindowExtensions
    {
        /// <summary>
        /// Gets the active window of the application, or null when none is active.
        /// </summary>
        public static Window GetActiveWindow()
        {
            return Application.Current?.Windows.OfType<Window>().FirstOrDefault(window => window.IsActive);
        }

        /// <summary>
        /// Moves the window inside the virtual screen (all monitors) when its start location would put it partly
        /// or wholly off screen, as a location saved on a monitor that is gone would.
        /// </summary>
        public static void EnsureStartupLocationOnScreen(this Window window)
        {
            double width = double.IsNaN(window.Width) ? window.ActualWidth : window.Width;
            double height = double.IsNaN(window.Height) ? window.ActualHeight : window.Height;
            double right = System.Windows.SystemParameters.VirtualScreenLeft + System.Windows.SystemParameters.VirtualScreenWidth;
            double bottom = System.Windows.SystemParameters.VirtualScreenTop + System.Windows.SystemParameters.VirtualScreenHeight;
            if (!double.IsNaN(window.Left))
            {
                window.Left = Math.Max(System.Windows.SystemParameters.VirtualScreenLeft, Math.Min(window.Left, right - width));
            }
            if (!double.IsNaN(window.Top))
            {
                window.Top = Math.Max(System.Windows.SystemParameters.VirtualScreenTop, Math.Min(window.Top, bottom - height));
            }
        }
    }
}
