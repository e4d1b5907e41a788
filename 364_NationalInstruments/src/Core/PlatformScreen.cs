using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Forms = System.Windows.Forms;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Which monitor a look-up gives when the point lies on none.
    /// </summary>
    public enum PlatformMonitorDefaultBehavior
    {
        /// <summary>The primary monitor.</summary>
        DefaultToPrimary,

        /// <summary>The monitor nearest to the point.</summary>
        DefaultToNearest,

        /// <summary>The monitor nearest to the point (as <see cref="DefaultToNearest"/>).</summary>
        UseNearest = DefaultToNearest,
    }

    /// <summary>
    /// A monitor: its bounds in device pixels and the scale from device-independent units to its pixels.
    /// </summary>
    public sealed class PlatformScreen
    {
        private readonly Forms.Screen _screen;

        private PlatformScreen(Forms.Screen screen)
        {
            _screen = screen;
        }

        /// <summary>
        /// Gets the primary monitor.
        /// </summary>
        public static PlatformScreen Primary => new PlatformScreen(Forms.Screen.PrimaryScreen);

        /// <summary>The screens of the system, in the system's order (the primary one need not be first).</summary>
        public static IEnumerable<PlatformScreen> Screens => Forms.Screen.AllScreens.Select(screen => new PlatformScreen(screen));

        /// <summary>The part of the screen that windows use (without the task bar and docked bars), in device pixels.</summary>
        public SMRect WorkingArea => new SMRect(_screen.WorkingArea.X, _screen.WorkingArea.Y, _screen.WorkingArea.Width, _screen.WorkingArea.Height);

        /// <summary>
        /// Gets the screen that shows the most of the visual's window; a visual in no window gives the primary screen.
        /// </summary>
        public static PlatformScreen ScreenFromVisual(PlatformVisual visual, PlatformMonitorDefaultBehavior behavior)
        {
            var window = visual.Window;
            var handle = window != null ? new System.Windows.Interop.WindowInteropHelper(window).Handle : System.IntPtr.Zero;
            if (handle == System.IntPtr.Zero)
            {
                return Primary;
            }
            var screen = Forms.Screen.FromHandle(handle);
            // The nearest screen is the one found; a window on no screen at all takes the primary one unless the nearest
            // is asked for.
            var windowBounds = new Rectangle((int)window.Left, (int)window.Top, (int)window.ActualWidth, (int)window.ActualHeight);
            if (behavior == PlatformMonitorDefaultBehavior.DefaultToPrimary && !screen.Bounds.IntersectsWith(windowBounds))
            {
                return Primary;
            }
            return new PlatformScreen(screen);
        }

        /// <summary>
        /// Gets the bounds of the monitor, in device pixels.
        /// </summary>
        public SMRect Bounds => new SMRect(_screen.Bounds.X, _screen.Bounds.Y, _screen.Bounds.Width, _screen.Bounds.Height);

        /// <summary>
        /// Gets how many device pixels make one device-independent unit (the system's dots per inch over 96).
        /// </summary>
        public double DpiScale
        {
            get
            {
                using (var graphics = Graphics.FromHwnd(System.IntPtr.Zero))
                {
                    return graphics.DpiX / 96.0;
                }
            }
        }

        /// <summary>
        /// Gets the monitor holding a point given in device pixels; a point on no monitor gives the one the behavior names.
        /// </summary>
        public static PlatformScreen ScreenFromPoint(SMPoint point, PlatformMonitorDefaultBehavior behavior)
        {
            var devicePoint = new Point((int)point.X, (int)point.Y);
            foreach (var screen in Forms.Screen.AllScreens)
            {
                if (screen.Bounds.Contains(devicePoint))
                {
                    return new PlatformScreen(screen);
                }
            }
            return behavior == PlatformMonitorDefaultBehavior.DefaultToNearest ? new PlatformScreen(Forms.Screen.FromPoint(devicePoint)) : Primary;
        }
    }
}
