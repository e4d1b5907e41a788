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

        /// <inheritdoc />
        public string TagName => Name;

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => false;
    }
}
