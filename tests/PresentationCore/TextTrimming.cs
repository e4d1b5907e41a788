// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// 405's static text factory, which 205's test panel header adds its commands with, cuts long names by it.
namespace System.Windows
{
    public enum TextTrimming
    {
        None,
        CharacterEllipsis,
        WordEllipsis,
    }
}
