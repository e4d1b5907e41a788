using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the view model of an element with terminals (the base of
    // the node view models), whose terminals 309's constant commands and selection listener read.

    /// <summary>
    /// The view model of an element that owns terminals (a node): its wireable terminals, kept in step with the model,
    /// and those a constant or a configuration can be made for.
    /// </summary>
    public class TerminalOwnerViewModel : ViewElementViewModel
    {
        private readonly ObservableCollection<WireableTerminal> _terminals = new ObservableCollection<WireableTerminal>();

        /// <summary>Initializes a new instance of the <see cref="TerminalOwnerViewModel"/> class.</summary>
        /// <param name="model">The element.</param>
        public TerminalOwnerViewModel(Element model)
            : base(model)
        {
            RefreshTerminals();
        }

        /// <summary>Gets the wireable terminals of the element, in order; it tells of terminals added and removed.</summary>
        public ObservableCollection<WireableTerminal> Terminals => _terminals;

        /// <summary>Gets the input terminals that can be configured (given a constant): by default every input.</summary>
        public virtual IEnumerable<WireableTerminal> ConfigurableInputTerminals => _terminals.Where(terminal => terminal.Direction == Direction.Input);

        /// <summary>Makes the context help services of one of the element's terminals' view models; none by default.</summary>
        /// <param name="terminal">The terminal's view model.</param>
        public virtual void CreateContextHelpServicesForTerminal(TerminalViewModel terminal)
        {
        }

        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            if (owner == Element && newComponent is WireableTerminal)
            {
                RefreshTerminals();
            }
        }

        /// <inheritdoc />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            if (owner == Element && oldComponent is WireableTerminal)
            {
                RefreshTerminals();
            }
        }

        private void RefreshTerminals()
        {
            var terminals = Element?.Components.OfType<WireableTerminal>().ToList() ?? new List<WireableTerminal>();
            foreach (var removed in _terminals.Except(terminals).ToList())
            {
                _terminals.Remove(removed);
            }
            for (var index = 0; index < terminals.Count; index++)
            {
                var existing = _terminals.IndexOf(terminals[index]);
                if (existing < 0)
                {
                    _terminals.Insert(index, terminals[index]);
                }
                else if (existing != index)
                {
                    _terminals.Move(existing, index);
                }
            }
        }
    }
}
