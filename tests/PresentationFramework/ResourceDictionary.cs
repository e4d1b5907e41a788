// Stand-in for the WPF runtime under Mono, which has no PresentationFramework (see DataTemplate.cs).
// The syntax editor's theme references hand out resource dictionaries; the tests only list the references, so none is made.
namespace System.Windows
{
    public class ResourceDictionary
    {
        // The shell controls' theme helpers look styles up in the application's resources by name or by type; as in WPF,
        // a key that is not there reads as null.
        private readonly System.Collections.Generic.Dictionary<object, object> _items = new System.Collections.Generic.Dictionary<object, object>();

        public void Add(object key, object value) => _items.Add(key, value);

        public object this[object key]
        {
            get { object value; return _items.TryGetValue(key, out value) ? value : null; }
            set { _items[key] = value; }
        }

        // A dictionary loaded from a component's file; as in WPF, setting it finds the file (compiled, a .xaml page is
        // the assembly's .baml resource) and a missing one throws. Mono has no XAML reader, so its entries are not read.
        private Uri _source;

        public Uri Source
        {
            get { return _source; }
            set
            {
                if (value.OriginalString.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase) && value.OriginalString.Contains(";component/"))
                {
                    Application.GetResourceStream(new Uri(value.OriginalString.Substring(0, value.OriginalString.Length - 5) + ".baml", UriKind.RelativeOrAbsolute)).Stream.Dispose();
                }
                _source = value;
            }
        }

        // The dictionaries merged into this one (the application's theme and its skins).
        public Collections.ObjectModel.Collection<ResourceDictionary> MergedDictionaries { get; } = new Collections.ObjectModel.Collection<ResourceDictionary>();
    }
}
