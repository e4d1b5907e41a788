// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// A resource read by the core's resource helpers (see Application.GetResourceStream).
namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(IO.Stream stream, string contentType)
        {
            Stream = stream;
            ContentType = contentType;
        }

        public IO.Stream Stream { get; }

        public string ContentType { get; }
    }
}
