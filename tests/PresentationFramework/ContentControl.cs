// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The remote-configuration install dialog holds its page and footer presenters in fields of this type; the dialog's
// factory names the dialog, so the type must load.
namespace System.Windows.Controls
{
    public class ContentControl : Control
    {
        // The designers' edit site finds its active edit control as the content of the site's editor.
        public object Content { get; set; }

        // The launcher binds its content to its selected page; no binding engine runs here.
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(ContentControl));
    }
}
