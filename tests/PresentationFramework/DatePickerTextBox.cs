// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The hardware-configuration view finds a date picker's text box; composing its plug-in needs the type to load.
namespace System.Windows.Controls.Primitives
{
    public class DatePickerTextBox : TextBox
    {
    }
}
