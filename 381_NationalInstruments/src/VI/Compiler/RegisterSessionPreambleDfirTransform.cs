/*
 * For every register-session primitive in the block diagram, runs the first supplied preamble that
 * accepts the data type wired into its refnum terminal. That preamble receives the refnum and
 * error-in terminals.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.Compiler
{
    public sealed class RegisterSessionPreambleDfirTransform : IDfirTransform
    {
        private readonly IEnumerable<IReferenceTerminalPreamble> _methodCallPreambles;

        public RegisterSessionPreambleDfirTransform(IEnumerable<IReferenceTerminalPreamble> methodCallPreambles)
        {
            _methodCallPreambles = methodCallPreambles;
        }

        /// <inheritdoc />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Skips the diagram walk entirely when no preambles were supplied.
            if (!_methodCallPreambles.Any())
            {
                return;
            }

            // ToList snapshots the matching nodes before any preamble runs.
            foreach (var registerSession in dfirRoot.BlockDiagram.GetAllNodes().OfType<RegisterSessionPrimitive>().ToList())
            {
                // The order of the injected sequence matters, because only the first preamble
                // whose ShouldExecute accepts the type is used.
                var methodCallPreamble = _methodCallPreambles.FirstOrDefault(p =>
                    p.ShouldExecute(registerSession.RefnumTerminal.ConnectedTerminal.DataType));

                // When no preamble matches, the primitive is left unchanged.
                methodCallPreamble?.ExecutePreamble(registerSession.RefnumTerminal, registerSession.ErrorInTerminal);
            }
        }
    }
}
