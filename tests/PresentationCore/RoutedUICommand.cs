// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The application's commands (ApplicationCommands.cs) are routed commands with a text.
namespace System.Windows.Input
{
    public class RoutedUICommand : RoutedCommand
    {
        public RoutedUICommand()
        {
        }

        public RoutedUICommand(string text, string name, Type ownerType)
            : base(name, ownerType)
        {
        }
    }
}
