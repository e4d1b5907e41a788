/*
 * Defines a node with an error input and a refnum input, and an error output and a session output,
 * built from a four-entry static table. The refnum input is declared with the void type and
 * variant-input usage, so its declaration names no specific refnum type. Type propagation runs the
 * base pass and then checks that input with an extension helper. The session output keeps its
 * declared unsigned 64-bit type.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.DataTypes;
using System.Collections.Generic;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    ///     RefnumToSession primitive node.
    /// </summary>
    public sealed class RefnumToSessionPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The terminal accessors below index into _terminalData in its declared order, so the
        /// table and the accessors have to change together.
        /// </summary>
        private RefnumToSessionPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        private RefnumToSessionPrimitive(Diagram newParentDiagram, RefnumToSessionPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>
        ///     Create an instance of this node.
        /// </summary>
        public static RefnumToSessionPrimitive Create(Diagram diagram) => new RefnumToSessionPrimitive(diagram);

        /// <summary>
        ///     The "error out" terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        ///     The "Session" terminal.
        /// </summary>
        public Terminal SessionOutTerminal => Terminals[1];

        /// <summary>
        ///     The "error in(no error)" terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>
        ///     The "Refnum" terminal.
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[3];

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.HasCorrectiveAction | RuntimeBehaviorFlags.ProducesSideEffects | RuntimeBehaviorFlags.RequiresAllInputs;

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram; any other Node type makes it throw
            // InvalidCastException.
            return new RefnumToSessionPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Runs after the base pass, so the check works on the refnum input as that pass left
            // it.
            this.VerifyReferenceInTerminal(ReferenceInTerminal);
        }

        /// <summary>
        /// Indices 0 and 1 are outputs and 2 and 3 are inputs; the Refnum entry starts as Void and
        /// is the only entry with variant-input usage.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData =
            new[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    Name = "error out",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.Error
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "Session",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.UInt64
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "error in(no error)",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.Error
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "Refnum",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.VariantInput,
                    DataType = SolvaNia.Void
                },
            };
    }
}
