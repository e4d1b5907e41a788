// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The Boolean buttons' interactor decides by the button's click mode.
namespace System.Windows.Controls
{
    public enum ClickMode
    {
        Release,
        Press,
        Hover,
    }
}
