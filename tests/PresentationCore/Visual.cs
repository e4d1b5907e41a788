// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The core's platform visual picks its implementation by the visual's type as its null visual is made (the VI's clipboard formats).
namespace System.Windows.Media
{
    public abstract class Visual : DependencyObject
    {
    }
}
