// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The X3 language provider gives the flow direction of the editor's language.
namespace System.Windows
{
    public enum FlowDirection
    {
        LeftToRight = 0,
        RightToLeft = 1,
    }
}
