// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The docked palette view models hold the command bindings their views take; an element holds the bindings its routed
// commands run (see RoutedCommand.cs).
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Input
{
    public sealed class CommandBindingCollection : IEnumerable
    {
        private readonly List<CommandBinding> _bindings = new List<CommandBinding>();

        public int Count => _bindings.Count;

        public int Add(CommandBinding commandBinding)
        {
            _bindings.Add(commandBinding);
            return _bindings.Count - 1;
        }

        public IEnumerator GetEnumerator()
        {
            return _bindings.GetEnumerator();
        }

        internal CommandBinding Find(ICommand command)
        {
            return _bindings.Find(binding => binding.Command == command);
        }
    }
}
