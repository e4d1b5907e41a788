// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The hardware-configuration plug-in's numeric control names its arrow buttons in an attribute; composing the plug-in reads it.
// 219's collection editor adds and deletes through its buttons' clicks; a click is the routed event raised on the button.
namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ButtonBase));

        public event RoutedEventHandler Click { add { AddHandler(ClickEvent, value); } remove { RemoveHandler(ClickEvent, value); } }
    }

    // The collection editor's show boxes keep whether their entry's child is visible; 263's view models bind their
    // toggle commands to the state's property.
    public class ToggleButton : ButtonBase
    {
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool?), typeof(ToggleButton));

        public bool? IsChecked { get; set; } = false;
    }
}
