using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: the values and the wiring a terminal is asked about by 309's docked constants, constant commands and
    // terminal command parameters (the constant wired to an input, its default, swapping wires; its side is Terminal.Side).
    public abstract partial class WireableTerminal
    {
        private object _defaultValue;

        /// <summary>
        /// Gets or sets the value the terminal takes when nothing is wired to it (a parameter's default), or null when it
        /// has none.
        /// </summary>
        public virtual object DefaultValue
        {
            get
            {
                return _defaultValue;
            }

            set
            {
                if (!Equals(_defaultValue, value))
                {
                    var oldValue = _defaultValue;
                    _defaultValue = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(DefaultValue), oldValue, value, (v, _) => _defaultValue = v);
                }
            }
        }

        /// <summary>
        /// Gets the value the terminal gets now: that of the constant wired to it, else its <see cref="DefaultValue"/>.
        /// </summary>
        public object CurrentValue => GetConnectedValueProvider() is IConfiguredValueProvider provider ? provider.Value : DefaultValue;

        /// <summary>
        /// Gets the terminal that gives this one its value through a wire: the terminal wired to the wire's source.
        /// </summary>
        /// <returns>The terminal, or null when no wire brings a value (or this is the source).</returns>
        public WireableTerminal GetConnectedValueProvidersTerminal()
        {
            var source = ConnectedWire?.SourceTerminal?.ConnectedWireableTerminal;
            return source == this ? null : source;
        }

        /// <summary>Gets what gives this terminal its value through a wire: the owner of the terminal wired to the wire's
        /// source (a constant, a node).</summary>
        /// <returns>The owner, or null.</returns>
        public Element GetConnectedValueProvider()
        {
            return GetConnectedValueProvidersTerminal()?.Owner;
        }

        /// <summary>Gets whether a wire connects to the terminal and joins only two terminals (no branches).</summary>
        /// <returns>Whether the terminal is wired without branches.</returns>
        public bool TerminalHasNoBranchesAndIsWired()
        {
            var wire = ConnectedWire;
            return wire != null && wire.Terminals.Count(t => t.Connected) == 2;
        }

        /// <summary>Moves the wire connected to each of two terminals to the other.</summary>
        /// <param name="first">The first terminal.</param>
        /// <param name="second">The second terminal.</param>
        public static void SwapConnectedTerminals(WireableTerminal first, WireableTerminal second)
        {
            var firstConnected = first.ConnectedTerminal;
            var secondConnected = second.ConnectedTerminal;
            first.ConnectedTerminal = null;
            second.ConnectedTerminal = null;
            if (secondConnected != null)
            {
                first.ConnectedTerminal = secondConnected;
            }
            if (firstConnected != null)
            {
                second.ConnectedTerminal = firstConnected;
            }
        }
    }
}
