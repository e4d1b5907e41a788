// Stand-in for the WPF runtime under Mono, which has no PresentationFramework (see DataTemplate.cs).
// The image editor's control holds image elements in its fields; the type has to load when composition scans it.
namespace System.Windows.Controls
{
    public class Image : FrameworkElement
    {
        // The HTML graphs' collection editor entries show their icon image.
        public System.Windows.Media.ImageSource Source { get; set; }
    }
}
