// Stand-in for the WPF runtime under Mono, which has no PresentationFramework (see DataTemplate.cs).
// The syntax editor's shared library registers its dependency properties with framework metadata; here it is the
// base property metadata of Mono's WindowsBase: a default value, or (given null, as the library does) a change callback.
namespace System.Windows
{
    public class FrameworkPropertyMetadata : PropertyMetadata
    {
        public FrameworkPropertyMetadata(object defaultValue)
            : base(defaultValue)
        {
        }

        public FrameworkPropertyMetadata(PropertyChangedCallback propertyChangedCallback)
            : base(propertyChangedCallback)
        {
        }
    }
}
