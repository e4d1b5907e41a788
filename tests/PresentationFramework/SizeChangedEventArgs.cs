// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// 362's selector view models follow their view's size; nothing is laid out here, so no size changes.
namespace System.Windows
{
    public class SizeChangedEventArgs : RoutedEventArgs
    {
        public Size NewSize { get; }
    }
}
