// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The core's fonts (SMFont) fall back on the system's message font; with no system settings here it is the desktop's
// default message font, Segoe UI at 9 points (12 device-independent pixels).
using System.Windows.Media;

namespace System.Windows
{
    public static class SystemFonts
    {
        public static FontFamily MessageFontFamily { get; } = new FontFamily("Segoe UI");

        public static double MessageFontSize => 12;
    }
}
