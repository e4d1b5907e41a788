// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The project explorer's items (090) keep a view of their children for the tree: the item type has to load.
namespace System.Windows.Data
{
    public class CollectionViewSource
    {
        public object Source { get; set; }
    }
}
