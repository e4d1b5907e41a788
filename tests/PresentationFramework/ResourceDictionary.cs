// Stand-in for the WPF runtime under Mono, which has no PresentationFramework (see DataTemplate.cs).
// The syntax editor's theme references hand out resource dictionaries; the tests only list the references, so none is made.
namespace System.Windows
{
    public class ResourceDictionary
    {
        // The shell controls' theme helpers look styles up in the application's resources by name or by type; as in WPF,
        // a key that is not there reads as null.
        private readonly System.Collections.Generic.Dictionary<object, object> _items = new System.Collections.Generic.Dictionary<object, object>();

        public object this[object key]
        {
            get { object value; return _items.TryGetValue(key, out value) ? value : null; }
            set { _items[key] = value; }
        }

        // A dictionary loaded from a component's file (the core's resource helpers set it only once the file is found);
        // Mono has no XAML reader, so the file's entries are not read.
        public Uri Source { get; set; }
    }
}
