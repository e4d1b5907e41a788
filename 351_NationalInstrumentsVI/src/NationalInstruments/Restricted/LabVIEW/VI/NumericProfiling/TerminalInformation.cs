using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using DfirTerminal = NationalInstruments.Dfir.Terminal;
using SMElement = NationalInstruments.SourceModel.Element;
using SMFunctionDefinition = NationalInstruments.MocCommon.SourceModel.FunctionDefinition;
using SMNode = NationalInstruments.SourceModel.Node;
using SMTerminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Struct to hold information about a terminal.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{NodeId} {TerminalName}")]
    public struct TerminalInformation
    {
        /// <summary>
        /// The default value.
        /// </summary>
        public static readonly TerminalInformation Default = new TerminalInformation
        {
            NodeId = ContentId.InvalidId,
            TerminalName = string.Empty
        };

        /// <summary>
        /// Gets the node id.
        /// </summary>
        public ContentId NodeId { get; private set; }

        /// <summary>
        /// Gets the name of the terminal.
        /// </summary>
        public string TerminalName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalInformation"/> struct.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        /// <param name="terminalName">Name of the terminal.</param>
        public TerminalInformation(ContentId nodeId, string terminalName) : this()
        {
            // No validation: a null terminal name is stored as given.
            NodeId = nodeId;
            TerminalName = terminalName;
        }

        /// <summary>
        /// Copies information about a <see cref="TerminalInformation"/> struct, but with a new terminal name.
        /// </summary>
        /// <param name="newTerminalName">The new terminal name.</param>
        /// <returns>A new instance of the struct with the same properties as this one, except the new terminal name.</returns>
        public TerminalInformation DuplicateWithNewTerminalName(string newTerminalName)
        {
            // Node id is kept, so the copy stays tied to the same node.
            return new TerminalInformation(NodeId, newTerminalName);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Requires a non-null TerminalName. default(TerminalInformation) has a null name,
            // unlike Default, which uses an empty string.
            return HashCodeHelper.CombineHashCodes(NodeId.GetHashCode(), TerminalName.GetHashCode());
        }

        /// <summary>
        /// Evaluates if object is equal to this instance.
        /// </summary>
        /// <param name="obj">Object to evaluate.</param>
        /// <returns>True if object is equal to this instance.</returns>
        public override bool Equals(object obj)
        {
            // Boxed values of other types, and null, compare unequal.
            return obj is TerminalInformation && Equals((TerminalInformation)obj);
        }

        /// <summary>
        /// Evaluates if other is equal to this instance.
        /// </summary>
        /// <param name="other">Other instance to evaluate.</param>
        /// <returns>True if other is equal to this instance.</returns>
        public bool Equals(TerminalInformation other)
        {
            // Ordinal string comparison; a null name equals only another null name.
            return NodeId == other.NodeId && TerminalName == other.TerminalName;
        }

        /// <summary>
        /// Evaluates if two instances are equal to each other.
        /// </summary>
        /// <param name="term1">The first instance.</param>
        /// <param name="term2">The second instance.</param>
        /// <returns>True if two instances are equal to each other.</returns>
        public static bool operator ==(TerminalInformation term1, TerminalInformation term2)
        {
            return term1.Equals(term2);
        }

        /// <summary>
        /// Evaluates if two instances are not equal to each other.
        /// </summary>
        /// <param name="term1">The first instance.</param>
        /// <param name="term2">The second instance.</param>
        /// <returns>True if two instances are not equal to each other.</returns>
        public static bool operator !=(TerminalInformation term1, TerminalInformation term2)
        {
            return !term1.Equals(term2);
        }
    }

    /// <summary>
    /// Contains extension methods to construct <see cref="TerminalInformation"/> from different kinds of terminals.
    /// </summary>
    public static class TerminalInformationHelpers
    {
        /// <summary>
        /// Constructs a new <see cref="TerminalInformation"/> struct from the given <see cref="NationalInstruments.Dfir.Terminal"/>.
        /// </summary>
        /// <param name="terminal">The terminal to use.</param>
        /// <returns>The constructed <see cref="TerminalInformation"/>, or <see cref="TerminalInformation.Default"/> if the relevant information could not be extracted from the terminal.</returns>
        public static TerminalInformation ConstructTerminalInformation(this DfirTerminal terminal)
        {
            // Only the first id from the topmost source file is used; any further ids are ignored.
            var qualifiedName = (from sourceModelId in terminal.SourceModelIds.IdsForTopmostSourceFile select sourceModelId).FirstOrDefault();
            ContentId originalNodeId = qualifiedName.SourceModelId;
            string originalTerminalIdentifier = qualifiedName.SubpartId;

            // With no subpart id, the terminal cannot be named, so the node id alone is not
            // reported.
            if (originalTerminalIdentifier == null)
            {
                return TerminalInformation.Default;
            }

            return new TerminalInformation(originalNodeId, originalTerminalIdentifier);
        }

        /// <summary>
        /// Constructs a new <see cref="TerminalInformation"/> struct from the given <see cref="NationalInstruments.SourceModel.Terminal"/>.
        /// </summary>
        /// <param name="terminal">The terminal to use.</param>
        /// <returns>The constructed <see cref="TerminalInformation"/>, or <see cref="TerminalInformation.Default"/> if the relevant information could not be extracted from the terminal.</returns>
        public static TerminalInformation ConstructTerminalInformation(this SMTerminal terminal)
        {
            return ConstructTerminalInformation(terminal, false);
        }

        /// <summary>
        /// Constructs a new <see cref="TerminalInformation"/> struct from the given <see cref="NationalInstruments.SourceModel.Terminal"/>.
        /// </summary>
        /// <param name="terminal">The terminal to use.</param>
        /// <param name="useAccumulatorData">If true, actually looks at the MultiplyAccumulate or AddArrayElements node to return the terminal information that shows the accumulator numeric.</param>
        /// <returns>The constructed <see cref="TerminalInformation"/>, or <see cref="TerminalInformation.Default"/> if the relevant information could not be extracted from the terminal.</returns>
        public static TerminalInformation ConstructTerminalInformation(this SMTerminal terminal, bool useAccumulatorData)
        {
            // Null-conditional: a null terminal, or one whose owner is not a node, yields Default.
            var node = terminal?.Owner as SMNode;
            if (node == null)
            {
                return TerminalInformation.Default;
            }

            // A node nested in an array literal is reported as the literal itself, through the
            // literal's output terminal.
            if (node.Owner is ArrayLiteral arrayLiteral)
            {
                node = arrayLiteral;
                terminal = arrayLiteral.OutputTerminal;
            }

            // Checked after the array-literal swap, so it applies to the literal's terminal when
            // one was substituted.
            if (!(terminal.Definition is SMFunctionDefinition))
            {
                return TerminalInformation.Default;
            }

            // Identifier comes from the possibly substituted node, so both fields refer to the
            // same element.
            var nodeId = node.Identifier;
            string terminalIdentifier = terminal.TerminalIdentifier;

            // This lets us actually see the total result of a MultiplyAccumulate, which is really what the user 
            // is looking at when the use that (and not the output of vector A in the examples below).
            // A -> |
            //      |> MultAccOp -> X
            // B -> |
            //
            // for arrays instead of samples, the output of the mult-acc op is of one dimension less than we ask for
            // so if we're profiling a MultiplyAccumulate function, we need to look at the calling application to 
            // get the accumlator value
            //
            // [A]: 1D array
            // |
            // |> TopMultAccOp(Returns Terminal X as 0D scalar instead of after-accumulation 1D array) ->[X]: 0D scalar
            // |
            // [B]: 1D array
            if (node is MultiplyAccumulate && useAccumulatorData)
            {
                // Fixed identifier, marked not localized because it names a terminal rather than
                // display text.
                terminalIdentifier = LocalizationHelpers.NotLocalized("vector result");
            }

            // similar to mult-acc op, the result of the accumulate ops are the result of ALL operations, not just 
            // the intermediate one that works on the inputted elements.
            // Total value = Sum(IntermediateValue_n)
            // A  ->   |
            // A  ->   |
            //         |> AccumulateOp ->  Total Value
            // A  ->   |
            // A  ->   |
            if (node is AddArrayElements && useAccumulatorData)
            {
                // Fixed identifier, marked not localized like the one above.
                terminalIdentifier = LocalizationHelpers.NotLocalized("accumulator");
            }

            return new TerminalInformation(nodeId, terminalIdentifier);
        }
    }
}
