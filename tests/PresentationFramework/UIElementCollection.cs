// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The core's guideline layout has overloads over a panel's children; looking its methods up needs the type to load.
namespace System.Windows.Controls
{
    public class UIElementCollection
    {
    }
}
