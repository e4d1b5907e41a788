// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF: a test project that loads a WPF type references it.
// The execution framework's data context monitor hooks the render event; with no renderer here it never fires.
// Builds compile against the real reference assemblies; this one is only copied beside the tests.
namespace System.Windows.Media
{
    public static class CompositionTarget
    {
        public static event EventHandler Rendering;
    }
}
