using System.Drawing;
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
