using NationalInstruments.Core;

// Written new: where wires meet a terminal, whichever kind it is (the comparison's wrappers and match steps read it
// of every terminal of a connection), and the name a terminal is referred to by among its owner's terminals.
namespace NationalInstruments.SourceModel
{
    public abstract partial class Terminal
    {
        /// <summary>
        /// Gets or sets where wires meet the terminal: a wireable terminal's hotspot, relative to its owner's top left
        /// corner (<see cref="WireableTerminal.Hotspot"/>); a wire's end, the point of the wire's diagram it lies at.
        /// Setting it places a wireable terminal's hotspot (the nodes lay out their terminals through their Terminals).
        /// </summary>
        public SMPoint Hotspot
        {
            get => GetHotspot();
            set => SetHotspot(value);
        }

        /// <summary>Places the terminal's hotspot (see <see cref="Hotspot"/>); a terminal of no kind here has none to place.</summary>
        /// <param name="hotspot">The hotspot.</param>
        protected virtual void SetHotspot(SMPoint hotspot)
        {
            throw new System.InvalidOperationException("The terminal " + TerminalIdentifier + " has no hotspot of its own to place.");
        }

        /// <summary>Gets the name the terminal is referred to by among its owner's terminals: its identifier.</summary>
        public override string ReferenceName => TerminalIdentifier;

        /// <summary>Gets the hotspot of the terminal (see <see cref="Hotspot"/>); none for a terminal of no kind here.</summary>
        /// <returns>The hotspot.</returns>
        protected virtual SMPoint GetHotspot()
        {
            return default(SMPoint);
        }
    }
}
