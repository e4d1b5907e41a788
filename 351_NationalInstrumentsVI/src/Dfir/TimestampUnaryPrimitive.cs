using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Base class for all PluginPrimitiveNodes that take a timestamp and return a timestamp.
    /// Timestamps, or Clusters/Arrays containing them, will be allowed.
    /// </summary>
    public abstract class TimestampUnaryPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The output terminal on the node boundary (first terminal).
        /// </summary>
        public Terminal OutputTerminal
        {
            get
            {
                // This depends on VerifyTerminalInfo, which makes sure entry 0 is the output.
                return Terminals[0];
            }
        }
        /// <summary>
        /// The input terminal on the node boundary (second terminal).
        /// </summary>
        public Terminal InputTerminal
        {
            get
            {
                // This depends on VerifyTerminalInfo, which makes sure entry 1 is the timestamp
                // input.
                return Terminals[1];
            }
        }

        /// <summary>
        /// The terminal list is checked only here, when a node is first created; copies rely on the
        /// node they were copied from having passed this check.
        /// </summary>
        protected TimestampUnaryPrimitive(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) : base(parentNode, terminalInfo)
        {
            VerifyTerminalInfo(terminalInfo);
        }

        /// <summary>
        /// Constructor used to copy a Node
        /// </summary>
        protected TimestampUnaryPrimitive(Node parentNode, TimestampUnaryPrimitive nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The checks run in order and the first failure throws, so a list with the wrong count is
        /// reported before its directions are looked at.
        /// </summary>
        private void VerifyTerminalInfo(IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
        {
            if (terminalInfo.Count != 2)
            {
                throw new ArgumentException("Should have two terminals for TimestampUnaryPrimitive.");
            }
            else if (terminalInfo[0].Direction != Direction.Output)
            {
                throw new ArgumentException("The first terminal should be the output terminal for TimestampUnaryPrimitive.");
            }
            else if (terminalInfo[1].Direction != Direction.Input)
            {
                throw new ArgumentException("The second terminal should be the input terminal for TimestampUnaryPrimitive.");
            }
            else if (terminalInfo[1].DataType != SolvaNia.Timestamp)
            {
                // This checks only the declared default type; the type that is actually wired is
                // checked later, during type propagation.
                throw new ArgumentException("Default input datatype for TimestampUnaryPrimitive must be a timestamp.");
            }
        }

        /// <inheritdoc/>
        public sealed override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
           //Validates terminal usages are correct
            this.TestTerminalUsage();

            // Input types must be pulled from their wires before they can be corrected and the
            // output type derived from them.
            this.PullInputTypes();
           
            // This step depends on the pulled input types; subclasses override it, not the sealed
            // method above.
            CorrectInputUpdateOutput(typePropagationAccessor);
            
            // All work here is synchronous, so a task that has already completed is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Validate that the input type is one we want to handle and if not correct,
        /// flow the correct type back (if we can). Reject any unknown types into the node.
        /// Propagate types throughout the node.
        /// </summary>
        /// <param name="typePropAccessor"> the type propagation accessor </param>
        protected virtual void CorrectInputUpdateOutput(ITypePropagationAccessor typePropAccessor)
        {
            // The input may be a timestamp or an array or cluster of timestamps; the verified type
            // keeps that shape, so an array of timestamps in gives an array of timestamps out.
            ValriTor verifiedType = UnaryTypePropagation.CorrectInputCalculateOutput(typePropAccessor, InputTerminal, SolvaNia.Timestamp, TimestampUnaryTypePropagation.TimestampScalarMaybeInComplexStructureStrategy);
            // The output simply copies the verified input type, because a unary timestamp
            // operation leaves the type unchanged.
            OutputTerminal.DataType = verifiedType;
        }
    }
}
