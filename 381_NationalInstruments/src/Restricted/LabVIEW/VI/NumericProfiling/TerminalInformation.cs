/*
 * Identifies an instrumented terminal as a value pair: the numeric id of its node and a terminal
 * name, and two instances are equal only when both parts match. Extension methods build this pair
 * from either a DFIR terminal or a source-model terminal. When the data they need is missing, they
 * return Default, whose id is uint.MaxValue and whose name is empty. The source-model path
 * redirects a terminal inside an array literal to the literal's output. When asked, it also
 * replaces the name with a fixed accumulator name for multiply-accumulate and add-array-elements
 * nodes.
 */
using System;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    [DebuggerDisplay("{NodeId} {TerminalName}")]
    public struct TerminalInformation
    {
        /// <summary>
        /// Provides a dummy value for a 'missing' <see cref="TerminalInformation"/>
        /// </summary>
        public static readonly TerminalInformation Default = new TerminalInformation {NodeId = uint.MaxValue, TerminalName = string.Empty};

        public uint NodeId { get; private set; }

        public string TerminalName { get; private set; }

        /// <summary>
        /// Chaining to this() zero-initializes the struct before the auto-implemented properties
        /// are assigned, as older C# versions require.
        /// </summary>
        public TerminalInformation(uint nodeId, string terminalName) : this()
        {
            NodeId = nodeId;
            TerminalName = terminalName;
        }

        /// <summary>
        /// The node id is kept, so the copy names a different terminal on the same node.
        /// </summary>
        public TerminalInformation DuplicateWithNewTerminalName(string newTerminalName)
        {
            return new TerminalInformation(NodeId, newTerminalName);
        }

        public override int GetHashCode()
        {
            // Combines the node id times ten with the name length in unchecked arithmetic. For
            // example, node 3 named "x" hashes to 31, and Default hashes to -10 because
            // uint.MaxValue casts to -1. Equal values always share a hash.
            return (int) NodeId*10 + TerminalName.Length;
        }

        public override bool Equals(object obj)
        {
            // Null and boxed values of other types compare unequal.
            return obj is TerminalInformation && Equals((TerminalInformation) obj);
        }

        public bool Equals(TerminalInformation other)
        {
            // The names are compared ordinally and case-sensitively.
            return (NodeId == other.NodeId) && string.Equals(TerminalName, other.TerminalName);
        }

        public static bool operator == (TerminalInformation term1, TerminalInformation term2)
        {
            return term1.Equals(term2);
        }

        public static bool operator != (TerminalInformation term1, TerminalInformation term2)
        {
            return !term1.Equals(term2);
        }
    }

    public static class TerminalInformationHelpers
    {
        /// <summary>
        /// Provides canonical constructor for a DFIR Terminal
        /// </summary>
        public static TerminalInformation ConstructTerminalInformation(this NationalInstruments.Dfir.Terminal terminal)
        {
            // Uses the first id recorded for the topmost source file, and the subpart id of that
            // entry serves as the terminal name.
            var modelIdQualifiedName = terminal.SourceModelIds.IdsForTopmostSourceFile.FirstOrDefault();
            var nodeId = modelIdQualifiedName.SourceModelId.IdValue;
            var terminalName = modelIdQualifiedName.SubpartId;
            // A null subpart id yields Default instead of an instance with a null name.
            return terminalName != null
                ? new TerminalInformation(nodeId, terminalName)
                : TerminalInformation.Default;
        }

        /// <summary>
        /// Provides canonical constructor for a SourceModel Terminal
        /// Does not use accumulator data
        /// </summary>
        public static TerminalInformation ConstructTerminalInformation(this NationalInstruments.SourceModel.Terminal terminal)
        {
            return ConstructTerminalInformation(terminal, false);
        }

        /// <summary>
        /// Provides canonical constructor for a SourceModel Terminal
        /// </summary>
        /// <param name="terminal">The terminal to describe.</param>
        /// <param name="useAccumulatorData">parameter determines whether accumulator data should be used, including
        /// creating placeholders</param>
        public static TerminalInformation ConstructTerminalInformation(this NationalInstruments.SourceModel.Terminal terminal, bool useAccumulatorData)
        {
            if (terminal == null)
            {
                return TerminalInformation.Default;
            }

            NationalInstruments.SourceModel.Node node = terminal.Owner as NationalInstruments.SourceModel.Node;
            // Terminals whose owner is not a node cannot be keyed, so they map to Default.
            if (node == null)
            {
                return TerminalInformation.Default;
            }

            // ArrayLiterals are a subclass of Node for subdiagrams
            NationalInstruments.MocCommon.SourceModel.ArrayLiteral arrayLiteral = node.Owner as
                NationalInstruments.MocCommon.SourceModel.ArrayLiteral;
            // Inside an array literal, the literal and its output terminal stand in for the inner
            // node, so every element terminal maps to the literal's id and output name.
            if (arrayLiteral != null)
            {
                node = arrayLiteral;
                terminal = arrayLiteral.OutputTerminal;
            }
            // This check applies to the terminal after any redirection; only terminals whose
            // definition is a FunctionDefinition are described.
            if (!(terminal.Definition is NationalInstruments.MocCommon.SourceModel.FunctionDefinition))
            {
                return TerminalInformation.Default;
            }

            uint nodeId = ((NationalInstruments.SourceModel.Content) node).Identifier.IdValue;
            string terminalIdentifier = terminal.TerminalIdentifier;

            // With accumulator data requested, the name becomes fixed whichever terminal was
            // passed, so every terminal of such a node yields the same key.
            if (node is NationalInstruments.VI.SourceModel.MultiplyAccumulate && useAccumulatorData)
            {
                terminalIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("vector result");
            }

            if (node is NationalInstruments.VI.SourceModel.AddArrayElements && useAccumulatorData)
            {
                terminalIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("accumulator");
            }

            return new TerminalInformation(nodeId, terminalIdentifier);
        }
    }
}
