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
    }
}
