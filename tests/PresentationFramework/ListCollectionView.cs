// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// 212's overview compare result keeps a view of its grouped results: the result type has to load.
namespace System.Windows.Data
{
    public class ListCollectionView
    {
        public ListCollectionView(System.Collections.IList list)
        {
        }
    }
}
