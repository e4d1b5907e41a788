// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// Command sources (364's ICommandSourceEx) name the element their command targets; the window's menus and tool
// bars that the search finds commands in are such sources.
namespace System.Windows
{
    public interface IInputElement
    {
    }
}
