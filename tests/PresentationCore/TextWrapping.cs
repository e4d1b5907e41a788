// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// 405's static text factory wraps its text by it.
namespace System.Windows
{
    public enum TextWrapping
    {
        WrapWithOverflow,
        NoWrap,
        Wrap,
    }
}
