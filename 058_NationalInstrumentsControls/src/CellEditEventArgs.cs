using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Base class for all EventArgs for cell editing events.
    /// </summary>
    public class CellEditEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new <see cref="CellEditEventArgs"/>.
        /// </summary>
        /// <param name="index"><see cref="TableIndex"/> of the cell where the edit event is taking place.</param>
        /// <param name="info"><see cref="DataViewerCellInfo"/> of the cell where the edit event is taking place.</param>
        /// <param name="element"><see cref="IInputElement"/> of the cell where the edit event is taking place.</param>
        /// <param name="type"><see cref="CellEditEventType"/> for this edit event.</param>
        /// <param name="initiatingEventArgs">The args from the event which initiated the cell editing event.</param>
        public CellEditEventArgs(TableIndex index, DataGridCellInfo info, IInputElement element, CellEditEventType type, EventArgs initiatingEventArgs)
        {
            // No argument is checked here: each value is stored exactly as passed. The properties
            // are get-only, so they are set only in this constructor and stay fixed for every
            // handler that sees this event.
            CellIndex = index;
            CellInfo = info;
            // The element is kept as IInputElement. A handler that needs members of a concrete WPF
            // element must cast it and check the result.
            CellElement = element;
            EventType = type;
            // A raiser passes null when no initiating event applies. Handlers should test for null
            // before casting this to a specific args type.
            SourceEventArgs = initiatingEventArgs;
        }

        /// <summary>
        /// Gets the <see cref="TableIndex"/> of the cell where this visual element is represented.
        /// </summary>
        public TableIndex CellIndex { get; }

        /// <summary>
        /// Gets the <see cref="DataViewerCellInfo"/> corresponding to the relevant edit cell.
        /// </summary>
        public DataGridCellInfo CellInfo { get; }

        /// <summary>
        /// Gets the underlying visual element where a cell edit is taking place.
        /// </summary>
        public IInputElement CellElement { get; }

        /// <summary>
        /// Gets the event type of this edit event.
        /// </summary>
        public CellEditEventType EventType { get;  }

        /// <summary>
        /// Gets the args from the event which initiated the cell editing event. Returns null if not applicable.
        /// </summary>
        public EventArgs SourceEventArgs { get; }
    }
}
