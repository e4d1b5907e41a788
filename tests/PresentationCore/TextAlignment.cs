// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// 405's static text factory aligns its text's lines by it.
namespace System.Windows
{
    public enum TextAlignment
    {
        Left,
        Right,
        Center,
        Justify,
    }
}
