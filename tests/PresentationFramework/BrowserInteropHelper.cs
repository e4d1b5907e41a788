// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The configuration pages' host link asks whether it runs in a browser; the tests never do.
namespace System.Windows.Interop
{
    public static class BrowserInteropHelper
    {
        public static bool IsBrowserHosted
        {
            get { return false; }
        }

        public static Uri Source
        {
            get { return null; }
        }

        public static object HostScript
        {
            get { return null; }
        }
    }
}
