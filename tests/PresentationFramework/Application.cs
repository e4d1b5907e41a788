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

        // The application's resources, where the shell controls' theme helpers find their styles.
        public ResourceDictionary Resources { get; } = new ResourceDictionary();
    }
}
