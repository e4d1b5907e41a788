// Stand-in for WPF's ReachFramework (printing) for the tests under Mono, which has no WPF: builds compile against the
// real reference assemblies; this one is only copied beside the tests. The core's print paginator takes a page's
// printable area, and the X3 editor's host catalogs the whole core, whose every type must load. Nothing prints here.
namespace System.Printing
{
    public sealed class PageImageableArea
    {
    }
}
