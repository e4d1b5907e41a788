// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The table content providers (ITabularCellContentProvider) return cell brushes; a test's provider has to load.
namespace System.Windows.Media
{
    public abstract class Brush
    {
    }
}
