// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The table content providers (ITabularCellContentProvider) return cell brushes; a test's provider has to load.
// A brush is a Freezable, as in WPF: 281's value formatters freeze their brushes.
namespace System.Windows.Media
{
    public abstract class Brush : Freezable
    {
        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }
}
