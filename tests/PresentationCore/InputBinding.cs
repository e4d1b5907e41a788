// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The unified search pane keeps the key binding that shows it, for its view to attach to the search box; here a
// binding is its command and its gesture, and no key is pressed to run it.
using System.Collections.Generic;

namespace System.Windows.Input
{
    public class InputBinding
    {
        public InputBinding(ICommand command, InputGesture gesture)
        {
            Command = command;
            Gesture = gesture;
        }

        public ICommand Command { get; }

        public InputGesture Gesture { get; }
    }

    public class KeyBinding : InputBinding
    {
        public KeyBinding(ICommand command, KeyGesture gesture)
            : base(command, gesture)
        {
        }

        public KeyBinding(ICommand command, Key key, ModifierKeys modifiers)
            : base(command, new KeyGesture(key, modifiers))
        {
        }
    }

    public sealed class InputBindingCollection : System.Collections.IEnumerable
    {
        private readonly List<InputBinding> _bindings = new List<InputBinding>();

        public int Count => _bindings.Count;

        public bool Contains(InputBinding key) => _bindings.Contains(key);

        public System.Collections.IEnumerator GetEnumerator() => _bindings.GetEnumerator();

        public int Add(InputBinding inputBinding)
        {
            _bindings.Add(inputBinding);
            return _bindings.Count - 1;
        }
    }
}
