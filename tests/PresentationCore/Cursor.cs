// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The image editor's tools tell their host which cursor to show over the picture; here a cursor is its name.
namespace System.Windows.Input
{
    public sealed class Cursor
    {
        private readonly string _name;

        internal Cursor(string name)
        {
            _name = name;
        }

        public override string ToString()
        {
            return _name;
        }
    }

    public static class Cursors
    {
        private static readonly Cursor _arrow = new Cursor("Arrow");
        private static readonly Cursor _hand = new Cursor("Hand");

        public static Cursor Arrow { get { return _arrow; } }

        public static Cursor Hand { get { return _hand; } }
    }
}
