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

        /// <summary>Whether the user may resize the window horizontally (the window's own code may always).</summary>
        public static readonly DependencyProperty AllowInteractiveHorizontalResizeProperty = DependencyProperty.RegisterAttached(
            "AllowInteractiveHorizontalResize", typeof(bool), typeof(WindowExtensions), new PropertyMetadata(true, OnAllowInteractiveResizeChanged));

        /// <summary>Whether the user may resize the window vertically (the window's own code may always).</summary>
        public static readonly DependencyProperty AllowInteractiveVerticalResizeProperty = DependencyProperty.RegisterAttached(
            "AllowInteractiveVerticalResize", typeof(bool), typeof(WindowExtensions), new PropertyMetadata(true, OnAllowInteractiveResizeChanged));

        private static readonly DependencyProperty ProgrammaticResizeDepthProperty = DependencyProperty.RegisterAttached(
            "ProgrammaticResizeDepth", typeof(int), typeof(WindowExtensions), new PropertyMetadata(0));

        public static bool GetAllowInteractiveHorizontalResize(this Window window) => (bool)window.GetValue(AllowInteractiveHorizontalResizeProperty);

        public static void SetAllowInteractiveHorizontalResize(this Window window, bool allow) => window.SetValue(AllowInteractiveHorizontalResizeProperty, allow);

        public static bool GetAllowInteractiveVerticalResize(this Window window) => (bool)window.GetValue(AllowInteractiveVerticalResizeProperty);

        public static void SetAllowInteractiveVerticalResize(this Window window, bool allow) => window.SetValue(AllowInteractiveVerticalResizeProperty, allow);

        /// <summary>
        /// Lets the window's code change its size in a direction the user may not resize; when the returned scope is
        /// disposed, the size it then has is the one the user can't change.
        /// </summary>
        public static IDisposable AllowInteractiveResize(this Window window)
        {
            window.SetValue(ProgrammaticResizeDepthProperty, (int)window.GetValue(ProgrammaticResizeDepthProperty) + 1);
            PinSize(window);
            return new ProgrammaticResizeScope(window);
        }

        /// <summary>
        /// Moves the window beyond the virtual screen, so that it can be laid out and rendered without being seen.
        /// </summary>
        public static void MoveOffscreen(this Window window)
        {
            window.WindowStartupLocation = WindowStartupLocation.Manual;
            double width = double.IsNaN(window.Width) ? window.ActualWidth : window.Width;
            double height = double.IsNaN(window.Height) ? window.ActualHeight : window.Height;
            window.Left = System.Windows.SystemParameters.VirtualScreenLeft - width - 100;
            window.Top = System.Windows.SystemParameters.VirtualScreenTop - height - 100;
        }

        private static void OnAllowInteractiveResizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PinSize((Window)d);
        }

        // A direction the user may not resize has its minimum and maximum held at the current size, except while the
        // window's code resizes it.
        private static void PinSize(Window window)
        {
            bool programmatic = (int)window.GetValue(ProgrammaticResizeDepthProperty) > 0;
            double width = double.IsNaN(window.Width) ? window.ActualWidth : window.Width;
            double height = double.IsNaN(window.Height) ? window.ActualHeight : window.Height;
            bool pinWidth = !programmatic && !window.GetAllowInteractiveHorizontalResize() && width > 0;
            bool pinHeight = !programmatic && !window.GetAllowInteractiveVerticalResize() && height > 0;
            window.MinWidth = pinWidth ? width : 0;
            window.MaxWidth = pinWidth ? width : double.PositiveInfinity;
            window.MinHeight = pinHeight ? height : 0;
            window.MaxHeight = pinHeight ? height : double.PositiveInfinity;
        }

        private sealed class ProgrammaticResizeScope : IDisposable
        {
            private Window _window;

            public ProgrammaticResizeScope(Window window)
            {
                _window = window;
            }

            public void Dispose()
            {
                if (_window != null)
                {
                    _window.SetValue(ProgrammaticResizeDepthProperty, (int)_window.GetValue(ProgrammaticResizeDepthProperty) - 1);
                    PinSize(_window);
                    _window = null;
                }
            }
        }
    }
}
