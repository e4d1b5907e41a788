// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF: a test project that loads a WPF type references it.
// The property-editing types hold fields of type DataTemplate, so without this assembly none of them load.
// Builds compile against the real reference assemblies; this one is only copied beside the tests.
namespace System.Windows
{
    public class DataTemplate
    {
    }
}
