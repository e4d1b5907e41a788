using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

// Written new: the terminal of a node that wires connect to (the hierarchy viewer's nodes make theirs).
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A terminal of a node: its direction, data type, identifier and hotspot.
    /// </summary>
    public class NodeTerminal : WireableTerminal
    {
        /// <summary>Initializes a new instance of the <see cref="NodeTerminal"/> class.</summary>
        public NodeTerminal()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="NodeTerminal"/> class, its hotspot at the node's top
        /// left corner until the node lays its terminals out (the VI model's nodes make most of theirs so).</summary>
        /// <param name="direction">Whether data flows in or out.</param>
        /// <param name="dataType">The data type.</param>
        /// <param name="terminalIdentifier">The identifier among the node's terminals.</param>
        public NodeTerminal(Direction direction, ValriTor dataType, string terminalIdentifier)
            : this(direction, dataType, terminalIdentifier, default(SMPoint))
        {
        }

        /// <summary>Initializes a new instance of the <see cref="NodeTerminal"/> class.</summary>
        /// <param name="direction">Whether data flows in or out.</param>
        /// <param name="dataType">The data type.</param>
        /// <param name="terminalIdentifier">The identifier among the node's terminals.</param>
        /// <param name="hotspot">Where wires connect, relative to the node's top left corner.</param>
        public NodeTerminal(Direction direction, ValriTor dataType, string terminalIdentifier, SMPoint hotspot)
        {
            Direction = direction;
            DataType = dataType;
            TerminalIdentifier = terminalIdentifier;
            Hotspot = hotspot;
        }

        /// <summary>Creates a terminal (238's IP nodes add theirs so, then set its direction and identifier).</summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The terminal.</returns>
        public static NodeTerminal Create(IElementCreateInfo info)
        {
            var terminal = new NodeTerminal();
            terminal.Initialize(info);
            return terminal;
        }

        /// <summary>Gets the node of the terminal.</summary>
        public Node Node => Owner as Node;

        /// <summary>Gets or sets the terminal's facade (the UI form its view takes; 267's text-code variables choose theirs
        /// by the node's template); null until set.</summary>
        public virtual string Facade { get; set; }

        /// <summary>Gets or sets the terminal's own bounds, where a kind of terminal is shown as an element of its own
        /// (267's text-code variables); empty until set.</summary>
        public virtual SMRect Bounds { get; set; }

        /// <summary>Gets the terminal matched with this one (351's file storage nodes insert into a wire through the pair):
        /// the node's terminal of the other direction on the same row of its icon, its hotspot at the same height (as a file
        /// node's path in and refnum out, or error in and error out, stand across from each other), or null when none does.</summary>
        public NodeTerminal MatchedTerminal => Node?.NodeTerminals.FirstOrDefault(terminal => terminal != this && terminal.Direction != Direction && terminal.Hotspot.Y == Hotspot.Y);
    }
}
