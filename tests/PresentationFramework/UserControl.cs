// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The image editor's view model is a view model of its view, a user control; naming the view needs the type to load.
namespace System.Windows.Controls
{
    public class UserControl : ContentControl
    {
    }
}
