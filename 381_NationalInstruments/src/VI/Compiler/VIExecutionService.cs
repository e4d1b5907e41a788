/*
 * VI execution service that resolves names under the default build spec and fetches signature
 * caches through shared helpers. It also makes sure the VI document for a debugged clone is set up
 * for debug events. To do that, it maps the debuggable to its executable and clone path, requests
 * a VI diagram editor for that path and asks the resulting document for the debuggable function.
 */
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using NationalInstruments.Linking;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Compiler
{
    public class VIExecutionService : MocCommon.FunctionExecutionService
    {
        /// <inheritdoc />
        protected override IEnumerable<Envoy> ResolveUnderDefaultBuildSpec(IQualifiedScope scopeContainingBuildSpec, QualifiedName name)
        {
            // Delegates entirely to the integration-node helper.
            return IntegrationNodeHelpers.ResolveUnderDefaultBuildSpec(scopeContainingBuildSpec, name);
        }

        /// <inheritdoc />
        protected override FunctionDefinitionSignatureCache GetFunctionDefinitionSignatureCache(Envoy envoy)
        {
            // A null envoy yields null instead of throwing.
            return envoy?.GetFunctionDefinitionSignatureCache();
        }

        /// <summary>
        /// Assure that the document editing the source associated with the debuggable is notified when debugging events occur.
        /// </summary>
        /// <param name="debuggable">The debuggable interested in receiving events.</param>
        protected override void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable)
        {
            var executable = GetExecutableFromDebuggable(debuggable);
            var clonePath = GetClonePathForExecutable(executable);
            // If the returned control is not a DocumentEditControl, the cast gives null and the
            // following null-conditional steps do nothing.
            var documentEditControl = this.AssociatedEnvoy.Edit(clonePath, typeof(VIDiagramControl)) as DocumentEditControl;
            // A document that is not a VIDocument also ends the chain without error.
            var documentForSource = documentEditControl?.Document as VIDocument;
            // The result is discarded, and the call is made only to reach the document per the
            // method summary.
            documentForSource?.GetDebuggableFunction(clonePath);
        }
    }
}
