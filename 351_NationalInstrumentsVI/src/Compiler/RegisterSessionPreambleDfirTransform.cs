/*
 * Runs a matching reference-terminal preamble for each register-session primitive in the DFIR
 * block diagram. The terminal wired to each primitive's reference input decides, by its data type,
 * which supplied preamble handles it.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Dfir.Transforms;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Allows a preamble to be built for each server reference in the block diagram.
    /// </summary>
    public sealed class RegisterSessionPreambleDfirTransform : IDfirTransform
    {
        private readonly IEnumerable<IReferenceTerminalPreamble> _methodCallPreambles;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="methodCallPreambles">The list of preambles.</param>
        public RegisterSessionPreambleDfirTransform(IEnumerable<IReferenceTerminalPreamble> methodCallPreambles)
        {
            _methodCallPreambles = methodCallPreambles;
        }

        /// <inheritdoc />
        public void Execute(NationalInstruments.Dfir.DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // With no preambles, the diagram is never walked.
            if (!_methodCallPreambles.Any())
            {
                return;
            }

            // Listing the nodes first means that changes made to the diagram during the loop do
            // not affect the enumeration.
            var allRegisterSessionPrimitives = dfirRoot.BlockDiagram.GetAllNodes().OfType<RegisterSessionPrimitive>().ToList();
            foreach (var registerSession in allRegisterSessionPrimitives)
            {
                // The first preamble, in supplied order, that accepts the wired data type is used;
                // primitives with no match are left unchanged.
                var preamble = _methodCallPreambles.FirstOrDefault(p => p.ShouldExecute(registerSession.ReferenceInTerminal.ConnectedTerminal.DataType));
                preamble?.ExecutePreamble(registerSession.ReferenceInTerminal, registerSession.ErrorInTerminal);
            }
        }
    }
}
