// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// 405's stock diagram resources keep a white diagram background and a gray type color; nothing paints with them here.
namespace System.Windows.Media
{
    public static class Brushes
    {
        public static SolidColorBrush White { get; } = new SolidColorBrush(Colors.White);

        // The font helpers measure text in black.
        public static SolidColorBrush Black { get; } = new SolidColorBrush(Colors.Black);

        public static SolidColorBrush Gray { get; } = new SolidColorBrush(Colors.Gray);
    }
}
