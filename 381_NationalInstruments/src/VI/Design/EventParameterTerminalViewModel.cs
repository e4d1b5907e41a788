using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A ViewModel for an <see cref="EventParameterTerminal"/>.
    /// </summary>
    public sealed class EventParameterTerminalViewModel : NodeTerminalViewModel
    {
        /// <summary>
        /// The Constructor.
        /// </summary>
        /// <param name="terminal">The EventParameterTerminal Element.</param>
        public EventParameterTerminalViewModel(EventParameterTerminal terminal)
            : base(terminal)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<ICommandEx> SwitchCommands
        {
            // No switch commands are offered, so an event parameter terminal's property cannot be
            // changed from its menu.
            get { return Enumerable.Empty<ICommandEx>(); }
        }

        /// <summary>
        /// Gets the event parameter.
        /// </summary>
        public EventParameterTerminal EventParameterTerminal
        {
            // This cast assumes the terminal is always an EventParameterTerminal, which the
            // constructor's parameter type ensures.
            get { return (EventParameterTerminal)Terminal; }
        }
    }
}
