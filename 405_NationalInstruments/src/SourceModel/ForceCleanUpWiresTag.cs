using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Marks a transaction whose wires must be cleaned up (loose ends removed, routed, simplified) when its rules run: an
    /// edit that leaves wires behind inside a transaction it does not own (309's undocking of a constant) hands them to
    /// the enclosing transaction in this tag, and <see cref="WiringBatchRule"/> cleans them up. Written new: declared in no
    /// part.
    /// </summary>
    public sealed class ForceCleanUpWiresTag : ITag
    {
        /// <summary>The name of the tag.</summary>
        public const string Name = "NI.PF.ForceCleanUpWires";

        /// <summary>
        /// Creates the tag for the wires to clean up.
        /// </summary>
        /// <param name="wires">The wires.</param>
        public ForceCleanUpWiresTag(IEnumerable<Wire> wires)
        {
            Wires = (wires ?? Enumerable.Empty<Wire>()).ToList();
        }

        /// <summary>Gets the wires to clean up.</summary>
        public IReadOnlyList<Wire> Wires { get; }

        /// <inheritdoc />
        public string TagName => Name;

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => false;
    }

    /// <summary>
    /// Marks the transaction that ends a wiring gesture (the wire the user drew is complete); rules that must wait for a
    /// wire's final shape (309's docked-constant rules, 322's scripting) look for it. Written new: declared in no part.
    /// </summary>
    public sealed class EndWiringTransactionTag : ITag
    {
        /// <summary>The name of the tag.</summary>
        public const string Name = "NI.PF.EndWiring";

        /// <summary>Gets or sets where the wire ended (a terminal, joint or segment), or null when it ended loose.</summary>
        public IWiringEnd End { get; set; }

        /// <inheritdoc />
        public string TagName => Name;

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => false;
    }

    /// <summary>
    /// Marks the transaction of a wiring gesture that started at a terminal: the end of the new wire at that terminal
    /// (322's scripting records the terminal it is connected to). Written new: declared in no part of this generation.
    /// </summary>
    public sealed class StartWiringTerminalTransactionTag : ITag
    {
        /// <summary>Initializes the tag for the wire end at the start terminal.</summary>
        /// <param name="terminal">The wire's end.</param>
        public StartWiringTerminalTransactionTag(Terminal terminal)
        {
            Terminal = terminal;
        }

        /// <summary>Gets the wire's end at the start terminal.</summary>
        public Terminal Terminal { get; }

        /// <inheritdoc />
        public string TagName => "Start_Wiring_Terminal";

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => false;
    }
}
