// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The controls' dependency properties (the gauge's arc sweep and pointers, the core's platform properties) register with
// element metadata: the base property metadata of Mono's WindowsBase (a default value, change and coerce callbacks).
namespace System.Windows
{
    public class UIPropertyMetadata : PropertyMetadata
    {
        public UIPropertyMetadata()
        {
        }

        public UIPropertyMetadata(object defaultValue)
            : base(defaultValue)
        {
        }

        public UIPropertyMetadata(PropertyChangedCallback propertyChangedCallback)
            : base(propertyChangedCallback)
        {
        }

        public UIPropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
            : base(defaultValue, propertyChangedCallback)
        {
        }

        public UIPropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback, CoerceValueCallback coerceValueCallback)
            : base(defaultValue, propertyChangedCallback, coerceValueCallback)
        {
        }
    }
}
