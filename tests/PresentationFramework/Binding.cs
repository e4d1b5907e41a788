// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The X3 value display image takes its value bindings through methods that name the type; composition scans it.
// Popup menu items bind their header, icon and check state to their command parameter (FrameworkElement.SetBinding).
namespace System.Windows.Data
{
    public enum BindingMode
    {
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource,
        Default,
    }

    public abstract class BindingBase
    {
    }

    public class Binding : BindingBase
    {
        public Binding()
        {
        }

        public Binding(string path)
        {
            Path = path;
        }

        public string Path { get; set; }

        public object Source { get; set; }

        public BindingMode Mode { get; set; } = BindingMode.Default;

        public IValueConverter Converter { get; set; }
    }

    // What SetBinding hands back: the element, its property and the binding. No binding engine runs here.
    public class BindingExpressionBase
    {
        internal BindingExpressionBase(DependencyObject target, DependencyProperty targetProperty, BindingBase binding)
        {
            Target = target;
            TargetProperty = targetProperty;
            ParentBindingBase = binding;
        }

        public DependencyObject Target { get; }

        public DependencyProperty TargetProperty { get; }

        public BindingBase ParentBindingBase { get; }
    }
}

namespace System.Windows.Controls
{
    // Popup menu items show an item only while its parameter says it is visible.
    public sealed class BooleanToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, Globalization.CultureInfo culture)
            => value is bool visible && visible ? Visibility.Visible : Visibility.Collapsed;

        public object ConvertBack(object value, Type targetType, object parameter, Globalization.CultureInfo culture)
            => value is Visibility visibility && visibility == Visibility.Visible;
    }
}
