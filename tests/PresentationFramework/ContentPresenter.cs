// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// 362's radio button group keeps the presenter of its items' text in a field of this type; constructing the group's
// view model needs the type to load.
namespace System.Windows.Controls
{
    public class ContentPresenter : FrameworkElement
    {
        public object Content { get; set; }
    }
}
