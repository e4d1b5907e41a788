// Stand-in for the WPF runtime under Mono, which has no PresentationFramework (see DataTemplate.cs).
// The syntax editor's theme references hand out resource dictionaries; the tests only list the references, so none is made.
namespace System.Windows
{
    public class ResourceDictionary
    {
    }
}
