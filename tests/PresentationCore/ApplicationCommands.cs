// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// A source file's document binds Save to its handlers when it is created (the activity editor's document).
namespace System.Windows.Input
{
    public static class ApplicationCommands
    {
        public static RoutedUICommand Save { get; } = new RoutedUICommand();
    }
}
