// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The context-help framework's hit-test filter returns it; composition reads that method's signature.
namespace System.Windows.Media
{
    public enum HitTestFilterBehavior
    {
        ContinueSkipSelfAndChildren = 0,
        ContinueSkipChildren = 2,
        ContinueSkipSelf = 4,
        Continue = 6,
        Stop = 8,
    }
}
