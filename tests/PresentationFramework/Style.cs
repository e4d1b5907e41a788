// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The shell controls' theme helpers hand out the styles an application's resources hold.
namespace System.Windows
{
    public class Style
    {
        public Style()
        {
        }

        public Style(Type targetType)
        {
            TargetType = targetType;
        }

        public Type TargetType { get; set; }
    }
}
