// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The app's socket client asks the application's dispatcher whether a request comes from the UI thread; as in WPF,
// the application belongs to the thread that created it.
using System.Windows.Threading;

namespace System.Windows
{
    public class Application : DispatcherObject
    {
        public Application()
        {
            // WPF gives the creating thread its dispatcher here; Mono's DispatcherObject waits for the first CurrentDispatcher.
            GC.KeepAlive(Dispatcher.CurrentDispatcher);
            Current = this;
        }

        public static Application Current { get; private set; }

        // The X3 editor's commands ask the main window (the host's page) whether a dialog covers it.
        public Window MainWindow { get; set; }

        // The application's resources, where the shell controls' theme helpers find their styles.
        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        // The core's font helpers read the IDE font from the application's resources; as in WPF, a key not found is null
        // (there are no theme resources here).
        public object TryFindResource(object resourceKey) => Resources[resourceKey];

        // The resource helpers read a component's file (pack URI "/Name;component/path") from the assembly's compiled
        // resources (Name.g.resources, keyed by the lower-case path), as WPF does; a missing one is an IOException.
        public static Resources.StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            string path = Uri.UnescapeDataString(uriResource.IsAbsoluteUri ? uriResource.AbsolutePath : uriResource.OriginalString);
            int component = path.IndexOf(";component/", StringComparison.OrdinalIgnoreCase);
            if (component >= 0)
            {
                var assembly = Reflection.Assembly.Load(path.Substring(0, component).TrimStart('/'));
                string key = path.Substring(component + ";component/".Length).ToLowerInvariant();
                using (var resources = assembly.GetManifestResourceStream(assembly.GetName().Name + ".g.resources"))
                {
                    var reader = resources == null ? null : new global::System.Resources.ResourceReader(resources);
                    foreach (Collections.DictionaryEntry entry in (Collections.IEnumerable)reader ?? new object[0])
                    {
                        if ((string)entry.Key == key)
                        {
                            return new Resources.StreamResourceInfo((IO.Stream)entry.Value, null);
                        }
                    }
                }
            }
            throw new IO.IOException("Cannot locate resource '" + path + "'.");
        }
    }
}
