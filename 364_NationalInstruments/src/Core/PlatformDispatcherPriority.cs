namespace NationalInstruments.Core
{
    /// <summary>
    /// Dispatcher priorities, with the values of the WPF <see cref="System.Windows.Threading.DispatcherPriority"/>.
    /// </summary>
    public enum PlatformDispatcherPriority
    {
        Invalid = -1,
        Inactive = 0,
        SystemIdle = 1,
        ApplicationIdle = 2,
        ContextIdle = 3,
        Background = 4,
        Input = 5,
        Loaded = 6,
        Render = 7,
        DataBind = 8,
        Normal = 9,
        Send = 10,
        // Named by 133's conversion report window helper (its retry until the UI is loaded); the number is not in the tree:
        // the next free value.
        Foreground = 11,
    }
}
