// Written new: the wire a wireable terminal is wired to.
namespace NationalInstruments.SourceModel
{
    public abstract partial class WireableTerminal
    {
        /// <summary>Gets or sets the wire's terminal this terminal is connected to, or null (setting it connects the two
        /// and drops their former connections, as <see cref="Terminal.ConnectedTerminal"/> does).</summary>
        public WireTerminal ConnectedWireTerminal
        {
            get { return ConnectedTerminal as WireTerminal; }
            set { ConnectedTerminal = value; }
        }

        /// <summary>
        /// The symbol of a terminal's <see cref="Terminal.Direction"/> (named "Direction"). It is not written to files for
        /// terminals in general (their owners make them with their direction); a terminal type whose direction the user
        /// sets (309's property item terminals) overrides its metadata to write it.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol DirectionProperty = ExposeStaticProperty<WireableTerminal>(
            nameof(Direction), terminal => terminal.Direction, (terminal, value) => terminal.Direction = (Direction)value,
            Persistence.PropertySerializers.CreateEnumSerializer<Direction>(), Direction.Unknown, DynamicProperties.PropertySymbolAttributes.DoNotSerialize);

        /// <summary>Moves the terminal's hotspot across its owner, keeping its height (an output put on its node's right edge).</summary>
        /// <param name="x">The new X of the hotspot, relative to the owner.</param>
        public void SetHotspotX(float x)
        {
            Hotspot = new NationalInstruments.Core.SMPoint(x, Hotspot.Y);
        }

        /// <summary>Gets the wire connected to the terminal, or null.</summary>
        public Wire ConnectedWire => ConnectedWireTerminal?.Wire;

        /// <summary>
        /// Gets the terminal at the other end of the terminal's wire (309's docked constants find their node's terminal,
        /// and a node's terminal its docked constant, so): the wire's only other wired terminal, or null when the
        /// terminal is not wired or its wire branches to more than one other terminal.
        /// </summary>
        /// <returns>The terminal, or null.</returns>
        public WireableTerminal GetOppositeTerminal()
        {
            var wire = ConnectedWire;
            if (wire == null)
            {
                return null;
            }
            WireableTerminal opposite = null;
            foreach (var terminal in wire.ConnectedWireableTerminals)
            {
                if (terminal == this)
                {
                    continue;
                }
                if (opposite != null)
                {
                    return null;
                }
                opposite = terminal;
            }
            return opposite;
        }
    }
}
