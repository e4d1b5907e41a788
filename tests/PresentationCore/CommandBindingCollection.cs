// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The docked palette view models hold the command bindings their views take; making a view model needs the type.
namespace System.Windows.Input
{
    public sealed class CommandBindingCollection : System.Collections.ObjectModel.Collection<object>
    {
    }
}
