using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Inserts error handling on methods that are inlined so that they are still debuggable.
    /// </summary>
    public sealed class PreInliningAutomaticErrorHandlingDecomposition : IDfirTransform
    {
        private struct AutomaticErrorHandlerNodeCreateInfo
        {
            internal AutomaticErrorHandlerNodeCreateInfo(Terminal terminal, bool traceErrorOutOccurred)
            {
                this.Terminal = terminal;
                this.TraceErrorOutOccurred = traceErrorOutOccurred;
            }

            internal Terminal Terminal { get; }

            internal bool TraceErrorOutOccurred { get; }
        }

        void IDfirTransform.Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, nameof(dfirRoot));

            // Handlers are created after the scan, because adding nodes and wires during
            // GetAllNodesIncludingSelf would change what is being enumerated.
            var infosNeedingAutoHandler = new List<AutomaticErrorHandlerNodeCreateInfo>();
            
            // PreInlining decomposition does not need to be recursive since it is only used with RT VIs, where we only support VIs with a single diagram
            foreach (Node node in dfirRoot.GetAllNodesIncludingSelf())
            {
                var methodCall = node as MethodCall;
                if (methodCall != null && methodCall.ShouldInlineIntoCaller)
                {
                    foreach (Terminal term in methodCall.OutputTerminals.Where(t => t.DataType.IsError() && !t.IsConnected))
                    {
                        // Rthost only considers errorOut as "Continue" if there's some non-nil
                        // value in it. Sending the top-level "Error Out" to the error handler
                        // will therefore break continue mode each time there is an error.
                        // If the terminal is connected to the error cluster, it can be assumed that
                        // the method call is returning handled errors so we should suppress tracing on the simple handler.
                        bool traceErrorOutOccurred = term != methodCall.ErrorOutTerminal;
                        infosNeedingAutoHandler.Add(
                            new AutomaticErrorHandlerNodeCreateInfo(
                                term,
                                traceErrorOutOccurred
                                ));
                    }
                }
            }

            foreach (var createInfo in infosNeedingAutoHandler)
            {
                AutomaticErrorHandlingDecomposition.CreateAndConnectAutomaticErrorHandlerNode(
                    createInfo.Terminal,
                    createInfo.TraceErrorOutOccurred);
            }
        }
    }
}
