// Silverlight's MediaElementState, which WPF lacks: the states that View.MediaElement reports, under the
// namespace that its users name (105 compares with System.Windows.Media.MediaElementState.Buffering).
namespace System.Windows.Media
{
    /// <summary>
    /// The states of a media element.
    /// </summary>
    public enum MediaElementState
    {
        Closed,
        Opening,
        Buffering,
        Playing,
        Paused,
        Stopped,
        Individualizing,
        AcquiringLicense,
    }
}
