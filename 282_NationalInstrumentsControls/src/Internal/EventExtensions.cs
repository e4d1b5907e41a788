// Written new: helpers that the graph layer calls on events and sequences and that no part held: raising an event
// handler that may be null (GraphInteractionPalette) and formatting a sequence for a log message only when the message
// is written (DecomposeStep).
using System;
using System.Collections;
using System.Linq;

namespace NationalInstruments.Controls.Internal
{
    internal static class EventExtensions
    {
        /// <summary>Invokes the handler when it is not null.</summary>
        public static void SafeInvoke<TEventArgs>(this EventHandler<TEventArgs> handler, object sender, TEventArgs e)
        {
            handler?.Invoke(sender, e);
        }

        /// <summary>Returns an object whose text is the values separated by commas (built only when asked for).</summary>
        public static object Format(this IEnumerable values)
        {
            return new FormattedSequence(values);
        }

        private sealed class FormattedSequence
        {
            private readonly IEnumerable _values;

            public FormattedSequence(IEnumerable values)
            {
                _values = values;
            }

            public override string ToString()
            {
                return _values == null ? string.Empty : "[" + string.Join(", ", _values.Cast<object>()) + "]";
            }
        }
    }
}
