// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The project explorer's items (090) take drag and drop data: the item type has to load.
namespace System.Windows
{
    public interface IDataObject
    {
        object GetData(string format);

        bool GetDataPresent(string format);

        void SetData(string format, object data);
    }
}
