// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// 133's older-file parser throws it for a project file without a version.
namespace System.Windows.Data
{
    public class ValueUnavailableException : SystemException
    {
        public ValueUnavailableException(string message)
            : base(message)
        {
        }
    }
}
