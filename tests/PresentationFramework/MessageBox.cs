// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The time-settings models tell the user that the target restarts after a save, and the diagnostics commands what
// they did; with no screen here no one answers. The last text shown is kept (the X3 compiler test's result, 082).
namespace System.Windows
{
    public enum MessageBoxButton
    {
        OK = 0,
    }

    public enum MessageBoxResult
    {
        None = 0,
    }

    public static class MessageBox
    {
        public static string LastText { get; private set; }

        public static MessageBoxResult Show(string messageBoxText)
        {
            LastText = messageBoxText;
            return MessageBoxResult.None;
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            return MessageBoxResult.None;
        }
    }
}
